/*
 * Stores and queries Category rows keyed by Guid through Entity Framework Core, using the same
 * IGBMSPMISContext that is also handed to the DBSRepository base. Each write stages its change on
 * the Category set and then calls SaveChangesAsync on the whole context, so anything else pending
 * in that context is saved in the same call. Batch writes turn failures into false, while
 * single-entity writes let exceptions reach the caller. Reads apply the caller's predicate to the
 * set and load no related data.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class CategoryRepository : DBSRepository<Guid, Category, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Category> _dbSet;

        public CategoryRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The set is resolved once here and reused by every method, so all of them work
            // against this one context.
            _dbSet = _dbContext.Set<Category>();
        }

        public override async Task<Category> CreateAsync(Category entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;

        }

        public override async Task<int> DeleteAsync(Category entity)
        {
            _dbSet.Remove(entity);
            // The count covers every row the save writes; deleting one Category with nothing else
            // pending and no cascades gives 1.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Category> UpdateAsync(Category entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Category>> GetAllAsync()
        {
            return await _dbSet.ToListAsync();
        }

        public override async Task<Category> GetByIdAsync(Guid id)
        {
            // FindAsync first checks entities the context already tracks, then queries by key, and
            // yields null when no Category has this id.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<Category> entity)
        {
            // Any failure, including an empty-key or constraint error, is swallowed and reported
            // only as false; the context's tracked changes are then cleared.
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Category> entity)
        {
            try
            {
                // Update attaches each entity as Modified, so the save writes every column, not
                // only those that changed.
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Category> entity)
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

        public override async Task<bool> IsExist(Expression<Func<Category, bool>> predicate)
        {
            return await _dbSet.AnyAsync(predicate);
        }

        public override async Task<Category?> Read(Expression<Func<Category, bool>> predicate)
        {
            // FirstOrDefault runs the query before the method returns and gives null when no row
            // matches.
            return _dbSet.FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Category>?> Reads(Expression<Func<Category, bool>> predicate)
        {
            // The query is returned unexecuted; it runs only when the caller enumerates it, so the
            // context must still be alive then.
            return _dbSet.Where(predicate);
        }
    }
}
