/*
 * Stores and queries ConstructionMachine rows through one EF Core context passed to the
 * constructor. Each write method stages its change on the machine set and calls SaveChangesAsync
 * right away, so every call is its own save. The three batch methods catch any failure, clear the
 * context's change tracker and return false instead of throwing. The query methods eager-load
 * MachineType, except GetByIdAsync.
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
    public class ConstructionMachineRepository : DBSRepository<Guid, ConstructionMachine, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ConstructionMachine> _dbSet;

        /// <summary>
        /// The same context goes to the base class and to the fields here, so both work against one
        /// change tracker.
        /// </summary>
        public ConstructionMachineRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ConstructionMachine>();
        }

        public override async Task<ConstructionMachine> CreateAsync(ConstructionMachine entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(ConstructionMachine entity)
        {
            _dbSet.Remove(entity);
            // Returns the number SaveChangesAsync reports as written; 0 means nothing reached the
            // database.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ConstructionMachine> UpdateAsync(ConstructionMachine entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ConstructionMachine>> GetAllAsync()
        {
            return await _dbSet.Include(t => t.MachineType)
                .ToListAsync();
        }

        public override async Task<ConstructionMachine> GetByIdAsync(Guid id)
        {
            // FindAsync returns a machine this context already tracks without a query, otherwise
            // it queries by key. It yields null when no row matches, and MachineType is not
            // included here.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ConstructionMachine> entity)
        {
            try
            {
                // An empty sequence saves nothing and still returns true.
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clearing detaches every entity this context tracks, not only this batch, so the
                // failed rows are not written again by the next SaveChangesAsync on this context.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ConstructionMachine> entity)
        {
            try
            {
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ConstructionMachine> entity)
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

        public override async Task<bool> IsExist(Expression<Func<ConstructionMachine, bool>> predicate)
        {
            return await _dbSet.Include(t => t.MachineType)
                .AnyAsync(predicate);
        }

        public override async Task<ConstructionMachine> Read(Expression<Func<ConstructionMachine, bool>> predicate)
        {
            // FirstOrDefault runs the query before the task is returned and yields null when no
            // machine matches.
            return _dbSet.Include(t => t.MachineType).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ConstructionMachine>> Reads(Expression<Func<ConstructionMachine, bool>> predicate)
        {
            return _dbSet.Include(t => t.MachineType).Where(predicate);
        }
    }
}
