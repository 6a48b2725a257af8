/*
 * Stores and queries AnalysisWorkItem rows through an injected context, and every write method
 * calls SaveChangesAsync straight away. The readers GetAllAsync, Read, Reads and IsExist attach
 * the same five Includes, while GetByIdAsync goes through FindAsync and requests none. Batch
 * writes turn any exception into false and clear the change tracker, while single writes let the
 * exception reach the caller.
 */
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class AnalysisWorkItemRepository : DBSRepository<Guid, AnalysisWorkItem, IGBMSPMISContext>
    {
        /// <summary>
        /// Same context that is passed to the base constructor, kept here so the overrides can call
        /// SaveChangesAsync and reach ChangeTracker.
        /// </summary>
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<AnalysisWorkItem> _dbSet;

        public AnalysisWorkItemRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<AnalysisWorkItem>();
        }

        /// <summary>
        /// Adds and saves right away, returning the instance it was given; a failed save is not
        /// caught, so it throws and the entity stays tracked as Added.
        /// </summary>
        public override async Task<AnalysisWorkItem> CreateAsync(AnalysisWorkItem entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        /// <summary>
        /// The count is every state entry this save wrote, including changes already pending in the
        /// context, so it is not necessarily 1.
        /// </summary>
        public override async Task<int> DeleteAsync(AnalysisWorkItem entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Update marks the item Modified and walks its reachable navigations, so objects loaded by
        /// the Includes are attached along with it.
        /// </summary>
        public override async Task<AnalysisWorkItem> UpdateAsync(AnalysisWorkItem entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<AnalysisWorkItem>> GetAllAsync()
        {
            return await _dbSet
                .Include(Item=>Item.CarbonDataSource)
                .Include(Item => Item.WorkDataSource)
                .Include(Item => Item.Category)
                .Include(Item => Item.UnitNavigation)
                .Include(Item => Item.MaterialType)
                .ToListAsync();
        }

        /// <summary>
        /// Returns the tracked instance without a query when the context already has one, and
        /// otherwise queries by key; null when absent. No Includes are requested, so navigations
        /// may be null.
        /// </summary>
        public override async Task<AnalysisWorkItem?> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// Any failure, including a constraint violation, is swallowed and reported only as false;
        /// the context's tracked changes are cleared afterwards.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<AnalysisWorkItem> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clear detaches every tracked entity in the context, not just this batch, so the
                // next save does not resend the failed inserts.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<AnalysisWorkItem> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<AnalysisWorkItem> entity)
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

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<AnalysisWorkItem, bool>> predicate) => await _dbSet
            .Include(Item => Item.CarbonDataSource)
                .Include(Item => Item.WorkDataSource)
                .Include(Item => Item.Category)
                .Include(Item => Item.UnitNavigation)
                .Include(Item => Item.MaterialType)
                .AnyAsync(predicate);

        /// <summary>
        /// FirstOrDefault runs synchronously here, so the query finishes before the task is
        /// returned; null means no match.
        /// </summary>
        public override async Task<AnalysisWorkItem?> Read(System.Linq.Expressions.Expression<Func<AnalysisWorkItem, bool>> predicate) => _dbSet
            .Include(Item => Item.CarbonDataSource)
                .Include(Item => Item.WorkDataSource)
                .Include(Item => Item.Category)
                .Include(Item => Item.UnitNavigation)
                .Include(Item => Item.MaterialType)
                .FirstOrDefault(predicate);

        /// <summary>
        /// The query is deferred with the Includes attached; nothing reaches the database until the
        /// caller enumerates it, and the caller can keep composing it first.
        /// </summary>
        public override async Task<IQueryable<AnalysisWorkItem>> Reads(System.Linq.Expressions.Expression<Func<AnalysisWorkItem, bool>> predicate)
            => _dbSet
                .Include(Item => Item.CarbonDataSource)
                .Include(Item => Item.WorkDataSource)
                .Include(Item => Item.Category)
                .Include(Item => Item.UnitNavigation)
                .Include(Item => Item.MaterialType)
                .Where(predicate);
    }
}
