/*
 * Persists and looks up ConstructionMaterial rows through a single EF Core context handed to the
 * constructor. Every create, update and delete is followed at once by SaveChangesAsync, so nothing
 * stays pending between calls. The batch methods turn any exception into a false result after
 * clearing the change tracker, and the exception itself is discarded. Reads eager-load the related
 * Submission, apart from the key lookup in GetByIdAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ConstructionMaterialRepository : DBSRepository<Guid, ConstructionMaterial, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ConstructionMaterial> _dbSet;

        public ConstructionMaterialRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ConstructionMaterial>();
        }

        public override async Task<ConstructionMaterial> CreateAsync(ConstructionMaterial entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // Returns the instance that was passed in; after the save, EF Core has written any
            // store-generated values back onto it.
            return entity;
        }

        public override async Task<int> DeleteAsync(ConstructionMaterial entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ConstructionMaterial> UpdateAsync(ConstructionMaterial entity)
        {
            // Update marks the entity as Modified, so all of its columns are written, not only the
            // ones that changed.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ConstructionMaterial>> GetAllAsync()
        {
            // Materialises the whole table, each row with its Submission, into one list.
            return await _dbSet.Include(t => t.Submission)
                .ToListAsync();
        }

        public override async Task<ConstructionMaterial> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ConstructionMaterial> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ConstructionMaterial> entity)
        {
            try
            {
                // A single SaveChangesAsync covers the whole range, so one bad entity makes the
                // method return false for all of them.
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ConstructionMaterial> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> IsExist(Expression<Func<ConstructionMaterial, bool>> predicate)
        {
            // The Include does not change the answer; the result is true as soon as one row
            // satisfies the predicate.
            return await _dbSet.Include(t => t.Submission)
                .AnyAsync(predicate);
        }

        public override async Task<ConstructionMaterial> Read(Expression<Func<ConstructionMaterial, bool>> predicate)
        {
            return _dbSet.Include(t => t.Submission).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ConstructionMaterial>> Reads(Expression<Func<ConstructionMaterial, bool>> predicate)
        {
            // Nothing runs here. The caller can compose further operators, and the query executes
            // on enumeration, so this context must still be alive then.
            return _dbSet.Include(t => t.Submission).Where(predicate);
        }
    }
}
