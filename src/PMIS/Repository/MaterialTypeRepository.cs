/*
 * Stores and queries MaterialType rows through an injected context and saves immediately on every
 * write. None of the readers adds an Include, so they do not load the AnalysisWorkItem and
 * BasicWorkItem collections. Batch methods catch any exception, clear the tracker and return
 * false, while single-entity methods throw instead.
 */
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class MaterialTypeRepository : DBSRepository<Guid, MaterialType, IGBMSPMISContext>
    {
        /// <summary>
        /// Same context that is passed to the base constructor, kept so the overrides can reach
        /// SaveChangesAsync and ChangeTracker.
        /// </summary>
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<MaterialType> _dbSet;

        public MaterialTypeRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<MaterialType>();
        }

        /// <summary>
        /// There is no try/catch here, so a save error propagates and the entity stays tracked as
        /// Added, and a later save on the context would try the insert again.
        /// </summary>
        public override async Task<MaterialType> CreateAsync(MaterialType entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(MaterialType entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<MaterialType> UpdateAsync(MaterialType entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<MaterialType>> GetAllAsync()
        {
            return await _dbSet
                .ToListAsync();
        }

        /// <summary>
        /// Served from the change tracker without a query when already tracked; returns null if no
        /// row has this key.
        /// </summary>
        public override async Task<MaterialType?> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<MaterialType> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clearing detaches all tracked entities, so the Added entries left by one failed
                // batch do not break later saves.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        /// <summary>
        /// If an entity's row is missing, the save affects zero rows; EF raises that as a
        /// concurrency error, and this method reports it as false.
        /// </summary>
        public override async Task<bool> UpdateBatchAsync(IEnumerable<MaterialType> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<MaterialType> entity)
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

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<MaterialType, bool>> predicate)
            => await _dbSet.AnyAsync(predicate);

        /// <summary>
        /// FirstOrDefault is synchronous here, so the returned task is already complete.
        /// </summary>
        public override async Task<MaterialType?> Read(System.Linq.Expressions.Expression<Func<MaterialType, bool>> predicate)
            => _dbSet.FirstOrDefault(predicate);

        public override async Task<IQueryable<MaterialType>> Reads(System.Linq.Expressions.Expression<Func<MaterialType, bool>> predicate)
            => _dbSet.Where(predicate);
    }
}
