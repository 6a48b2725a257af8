/*
 * Stores and queries CarbonDataSource rows through an injected context, and each write saves at
 * once. No reader adds an Include, so the AnalysisWorkItem collection is not loaded and stays the
 * empty list from the initializer unless related items are already tracked. Batch writes clear the
 * tracker and map any exception to false, while single writes throw.
 */
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class CarbonDataSourceRepository : DBSRepository<Guid, CarbonDataSource, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<CarbonDataSource> _dbSet;

        public CarbonDataSourceRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<CarbonDataSource>();
        }

        /// <summary>
        /// Returns the instance passed in, now tracked; a failed save throws and leaves it tracked
        /// as Added.
        /// </summary>
        public override async Task<CarbonDataSource> CreateAsync(CarbonDataSource entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        /// <summary>
        /// The returned count covers every state entry this save wrote, including other changes
        /// already pending in the context.
        /// </summary>
        public override async Task<int> DeleteAsync(CarbonDataSource entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<CarbonDataSource> UpdateAsync(CarbonDataSource entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<CarbonDataSource>> GetAllAsync()
        {
            return await _dbSet
                .ToListAsync();
        }

        /// <summary>
        /// Uses the tracked copy if one exists and otherwise queries by key; returns null when no
        /// row matches.
        /// </summary>
        public override async Task<CarbonDataSource?> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<CarbonDataSource> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Detaching everything keeps the failed inserts from being retried by the next
                // save on this context, and it also drops any other pending changes.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        /// <summary>
        /// Failures are collapsed to false, and the context's tracked changes are cleared.
        /// </summary>
        public override async Task<bool> UpdateBatchAsync(IEnumerable<CarbonDataSource> entity)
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

        /// <summary>
        /// Deleting an entity that has no matching row fails the save, and that failure is reported
        /// only as false.
        /// </summary>
        public override async Task<bool> DeleteBatchAsync(IEnumerable<CarbonDataSource> entity)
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

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<CarbonDataSource, bool>> predicate) => await _dbSet.AnyAsync(predicate);

        /// <summary>
        /// Runs synchronously before the task is returned; returns null when nothing matches.
        /// </summary>
        public override async Task<CarbonDataSource?> Read(System.Linq.Expressions.Expression<Func<CarbonDataSource, bool>> predicate) => _dbSet.FirstOrDefault(predicate);

        /// <summary>
        /// The query is deferred, so the caller composes it further and executes it.
        /// </summary>
        public override async Task<IQueryable<CarbonDataSource>> Reads(System.Linq.Expressions.Expression<Func<CarbonDataSource, bool>> predicate)
            => _dbSet.Where(predicate);
    }
}
