/*
 * Manages ConstructionWork rows through a single EF Core context given to the constructor. Writes
 * are staged on the work set and saved immediately, one SaveChangesAsync per call. The batch
 * methods swallow any exception, clear the change tracker and report false. Reads load Project and
 * Area and, through Area, its City, so the returned works carry that navigation chain;
 * GetByIdAsync is the exception and loads none of them.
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
    public class ConstructionWorkRepository : DBSRepository<Guid, ConstructionWork, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ConstructionWork> _dbSet;

        public ConstructionWorkRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // Both fields hold the same context the base class received, so saves here and in the
            // base class go through one tracker.
            _dbSet = _dbContext.Set<ConstructionWork>();

        }

        public override async Task<ConstructionWork> CreateAsync(ConstructionWork entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(ConstructionWork entity)
        {
            _dbSet.Remove(entity);
            // Returns the number of entries SaveChangesAsync wrote, 0 if none.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ConstructionWork> UpdateAsync(ConstructionWork entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ConstructionWork>> GetAllAsync()
        {
            // ThenInclude loads the City of each loaded Area; Project is a separate include at the
            // top level.
            return await _dbSet.Include(Item => Item.Project).Include(a=>a.Area).ThenInclude(a=>a.City)
                .ToListAsync();
        }

        public override async Task<ConstructionWork> GetByIdAsync(Guid id)
        {
            // FindAsync serves a tracked work without a query, otherwise queries by key; Project,
            // Area and City are not loaded, and null means no match.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ConstructionWork> entity)
        {
            try
            {
                // A null sequence throws inside the try and so ends as false.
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ConstructionWork> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clears every tracked entity in this context, so anything else staged but unsaved
                // on it is dropped as well.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ConstructionWork> entity)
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

        public override async Task<bool> IsExist(Expression<Func<ConstructionWork, bool>> predicate)
        {
            // The result is true when any work matches the predicate; the includes do not affect
            // it.
            return await _dbSet.Include(a => a.Project).Include(a=>a.Area).ThenInclude(a=>a.City)
                .AnyAsync(predicate);
        }

        public override async Task<ConstructionWork> Read(Expression<Func<ConstructionWork, bool>> predicate)
        {
            // Executes at once and returns null if no work satisfies the predicate.
            return _dbSet.Include(Item => Item.Project).Include(a => a.Area).ThenInclude(a => a.City)
                .FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ConstructionWork>> Reads(Expression<Func<ConstructionWork, bool>> predicate)
        {
            // Deferred: the caller can filter or page further, and the query runs on enumeration
            // while this context is still alive.
            return _dbSet.Include(Item => Item.Project).Include(a => a.Area).ThenInclude(a => a.City)
                .Where(predicate);
        }
    }
}
