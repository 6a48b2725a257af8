/*
 * Stores and queries WorkDataSource rows through an injected context, calling SaveChangesAsync in
 * every write method. The readers use no Includes, so related data is not loaded. The three batch
 * methods follow one pattern: they try the save, and on any exception they clear the change
 * tracker and return false; the single-entity writes throw instead.
 */
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class WorkDataSourceRepository : DBSRepository<Guid, WorkDataSource, IGBMSPMISContext>
    {
        /// <summary>
        /// Same context that is given to the base constructor; the overrides use it directly to
        /// save and to clear tracking.
        /// </summary>
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<WorkDataSource> _dbSet;

        public WorkDataSourceRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<WorkDataSource>();
        }

        /// <summary>
        /// Returns the same instance it was given, now tracked by the context.
        /// </summary>
        public override async Task<WorkDataSource> CreateAsync(WorkDataSource entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        /// <summary>
        /// Marks the entity Deleted; the result counts every entry this save wrote, not just this
        /// one.
        /// </summary>
        public override async Task<int> DeleteAsync(WorkDataSource entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Update attaches the entity as Modified with all its properties flagged, so every column
        /// is written, not only the changed ones.
        /// </summary>
        public override async Task<WorkDataSource> UpdateAsync(WorkDataSource entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<WorkDataSource>> GetAllAsync()
        {
            return await _dbSet
                .ToListAsync();
        }

        /// <summary>
        /// Returns null when no row has the key; no query runs if the entity is already tracked.
        /// </summary>
        public override async Task<WorkDataSource?> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<WorkDataSource> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Without this, the failed Added entries would stay tracked and be sent again by
                // the next SaveChangesAsync on the context.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        /// <summary>
        /// Failures report false, and the context's tracked changes are cleared.
        /// </summary>
        public override async Task<bool> UpdateBatchAsync(IEnumerable<WorkDataSource> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<WorkDataSource> entity)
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

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<WorkDataSource, bool>> predicate) => await _dbSet.AnyAsync(predicate);

        /// <summary>
        /// Executes synchronously and yields null when no row matches.
        /// </summary>
        public override async Task<WorkDataSource?> Read(System.Linq.Expressions.Expression<Func<WorkDataSource, bool>> predicate) => _dbSet.FirstOrDefault(predicate);

        /// <summary>
        /// Returns the filter as an unexecuted IQueryable for the caller to refine and run.
        /// </summary>
        public override async Task<IQueryable<WorkDataSource>> Reads(System.Linq.Expressions.Expression<Func<WorkDataSource, bool>> predicate)
            => _dbSet.Where(predicate);
    }
}
