/*
 * Reads and writes Category entities through an Entity Framework Core context, eager-loading the
 * ConstructionItem navigation on list and predicate reads. Every call that changes data saves
 * immediately, so the repository offers no batching of changes.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.BESG.Repository
{
    public class CategoryRepository : DBSRepository<Guid, Category, IGBMSBESGContext>
    {
        private readonly IGBMSBESGContext _dbContext;
        private readonly DbSet<Category> _dbSet;

        public CategoryRepository(IGBMSBESGContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The set is taken from the injected context once and reused by every member, so all
            // operations share that context's change tracker.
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
            // Returns the count of state entries written, which includes cascaded or other pending
            // changes as well as this row.
            return await _dbContext.SaveChangesAsync();
        }
        public override async Task<IEnumerable<Category>> GetAllAsync()
        {
            return await _dbSet.Include(Item => Item.ConstructionItem).ToListAsync() ;
        }
        
        public override async Task<Category> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }
        public override async Task<Category> Read(Expression<Func<Category, bool>> predicate)
        {
            // FirstOrDefault runs synchronously here, so the returned task is already complete; no
            // match yields null.
            return _dbSet.Include(Item => Item.ConstructionItem).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Category>> Reads(Expression<Func<Category, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.ConstructionItem).Where(predicate);
        }
        public override async Task<Category> UpdateAsync(Category entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }
    }
}
