// Stand-in for the base library URSA_EntityFramework, which no registry serves: only the members
// that Back end calls, each doing its work on the context's Set<TEntity>().
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace URSA_EntityFramework.Repository
{
    /// <summary>
    /// Base repository over one entity set; every write saves at once.
    /// </summary>
    public class DBSRepository<TKey, TEntity, TContext>
        where TEntity : class
        where TContext : DbContext
    {
        private readonly TContext _dbContext;
        private readonly DbSet<TEntity> _dbSet;

        public DBSRepository(TContext dbContext)
        {
            _dbContext = dbContext;
            _dbSet = dbContext.Set<TEntity>();
        }

        public virtual async Task<TEntity> CreateAsync(TEntity entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public virtual async Task<int> DeleteAsync(TEntity entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public virtual async Task<TEntity> UpdateAsync(TEntity entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public virtual async Task<IEnumerable<TEntity>> GetAllAsync() => await _dbSet.ToListAsync();

        public virtual async Task<TEntity> GetByIdAsync(TKey id) => await _dbSet.FindAsync(id);

        public virtual Task<bool> CreateBatchAsync(IEnumerable<TEntity> entity) => SaveBatchAsync(() => _dbSet.AddRange(entity));

        public virtual Task<bool> UpdateBatchAsync(IEnumerable<TEntity> entity) => SaveBatchAsync(() => _dbSet.UpdateRange(entity));

        public virtual Task<bool> DeleteBatchAsync(IEnumerable<TEntity> entity) => SaveBatchAsync(() => _dbSet.RemoveRange(entity));

        public virtual async Task<bool> IsExist(Expression<Func<TEntity, bool>> predicate) => await _dbSet.AnyAsync(predicate);

        public virtual async Task<TEntity> Read(Expression<Func<TEntity, bool>> predicate) => await _dbSet.FirstOrDefaultAsync(predicate);

        public virtual Task<IQueryable<TEntity>> Reads(Expression<Func<TEntity, bool>> predicate) => Task.FromResult(_dbSet.Where(predicate));

        /// <summary>
        /// Marks the batch and saves it in one call; any failure answers false, and the context then
        /// tracks nothing, so the failed batch is not saved again by a later call.
        /// </summary>
        private async Task<bool> SaveBatchAsync(Action mark)
        {
            try
            {
                mark();
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }
    }
}
