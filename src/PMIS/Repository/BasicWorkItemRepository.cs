/*
 * Persists BasicWorkItem entities through an Entity Framework Core context, overriding the
 * DBSRepository data methods. Every read except the key lookup loads each item's WorkItemMap and,
 * through it, the AnalysisWorkItem, so the mapping is available without extra queries. Single
 * writes save immediately and throw on failure. Batch writes return false and reset the tracker
 * instead.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class BasicWorkItemRepository : DBSRepository<Guid, BasicWorkItem, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<BasicWorkItem> _dbSet;

        public BasicWorkItemRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<BasicWorkItem>();
        }

        public override async Task<BasicWorkItem> CreateAsync(BasicWorkItem entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // The caller gets back the instance it passed in, now tracked by the context, so later
            // edits to it are picked up by the next save on this context.
            return entity;
        }

        public override async Task<int> DeleteAsync(BasicWorkItem entity)
        {
            _dbSet.Remove(entity);
            // SaveChangesAsync flushes every pending change in the context, so the returned count
            // can be more than one when other edits are waiting.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<BasicWorkItem> UpdateAsync(BasicWorkItem entity)
        {
            // Update also walks the entity's reachable navigations, so a loaded WorkItemMap graph
            // is marked for saving too.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<BasicWorkItem>> GetAllAsync()
        {
            // ThenInclude hangs off WorkItemMap, so AnalysisWorkItem is filled in for the mapped
            // entry; without it that navigation would stay unloaded.
            return await _dbSet.Include(t => t.WorkItemMap).ThenInclude(t => t.AnalysisWorkItem).ToListAsync();
        }

        public override async Task<BasicWorkItem> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }
        public override async Task<bool> CreateBatchAsync(IEnumerable<BasicWorkItem> entity)
        {
            try
            {
                // The batch is atomic within one save. Any exception becomes false and the
                // context's tracked changes are cleared.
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<BasicWorkItem> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<BasicWorkItem> entity)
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
        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<BasicWorkItem, bool>> predicate)
        {
            return await _dbSet.Include(t => t.WorkItemMap).ThenInclude(t => t.AnalysisWorkItem).AnyAsync(predicate);
        }
        public override async Task<BasicWorkItem> Read(System.Linq.Expressions.Expression<Func<BasicWorkItem, bool>> predicate)
        {
            // Returns the first matching item, or null when none matches, with the same eager
            // loading as GetAllAsync.
            return _dbSet.Include(t => t.WorkItemMap).ThenInclude(t => t.AnalysisWorkItem).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<BasicWorkItem>> Reads(System.Linq.Expressions.Expression<Func<BasicWorkItem, bool>> predicate)
        {
            return _dbSet.Include(t => t.WorkItemMap).ThenInclude(t => t.AnalysisWorkItem).Where(predicate);
        }
    }
}
