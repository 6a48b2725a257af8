/*
 * Keeps ConstructionOverview rows in the database and reads them back through one EF Core context.
 * Writes stage on the overview set and save immediately, one SaveChangesAsync per call. In the
 * batch methods, any exception clears the change tracker and yields false. Every query except
 * GetByIdAsync pulls in both ConstructionLog and WorkItem, so callers of GetAllAsync, Read and
 * Reads receive overviews with those two navigations filled.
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
    public class ConstructionOverviewRepository : DBSRepository<Guid, ConstructionOverview, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        /// <summary>
        /// Taken once in the constructor from the shared context; every method reads and writes
        /// through this set.
        /// </summary>
        private readonly DbSet<ConstructionOverview> _dbSet;

        public ConstructionOverviewRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ConstructionOverview>();
        }

        public override async Task<ConstructionOverview> CreateAsync(ConstructionOverview entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(ConstructionOverview entity)
        {
            _dbSet.Remove(entity);
            // The count is 0 if the entity was already gone from the tracker's point of view and
            // nothing was written.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ConstructionOverview> UpdateAsync(ConstructionOverview entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ConstructionOverview>> GetAllAsync()
        {
            // Both navigations are loaded in the same query as the overviews, for every row of the
            // table.
            return await _dbSet.Include(t => t.ConstructionLog).Include(t => t.WorkItem)
                .ToListAsync();
        }

        public override async Task<ConstructionOverview> GetByIdAsync(Guid id)
        {
            // The key lookup neither includes ConstructionLog nor WorkItem; it returns null when
            // no overview has this id.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ConstructionOverview> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Without this, the failed Added entries would stay tracked and be tried again by
                // the next save on this context.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ConstructionOverview> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ConstructionOverview> entity)
        {
            try
            {
                // An empty sequence leaves nothing to delete, and the method still returns true.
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

        public override async Task<bool> IsExist(Expression<Func<ConstructionOverview, bool>> predicate)
        {
            return await _dbSet.Include(t => t.ConstructionLog).Include(t => t.WorkItem)
                .AnyAsync(predicate);
        }

        public override async Task<ConstructionOverview> Read(Expression<Func<ConstructionOverview, bool>> predicate)
        {
            // Runs synchronously before the task completes and returns null when no overview
            // matches.
            return _dbSet.Include(t => t.ConstructionLog).Include(t => t.WorkItem).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ConstructionOverview>> Reads(Expression<Func<ConstructionOverview, bool>> predicate)
        {
            // The returned query is deferred, carries both includes, and runs only when the caller
            // enumerates it.
            return _dbSet.Include(t => t.ConstructionLog).Include(t => t.WorkItem).Where(predicate);
        }
    }
}
