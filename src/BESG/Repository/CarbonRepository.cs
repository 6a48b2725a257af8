/*
 * Reads and writes Carbon entities through an Entity Framework Core context by overriding the base
 * repository's CRUD members. Each write saves at once. The list and predicate reads eager-load
 * Category, SystemType and Unit, but the key lookup does not.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.BESG.Repository
{
    public class CarbonRepository : DBSRepository<Guid, Carbon, IGBMSBESGContext>
    {
        private readonly IGBMSBESGContext _dbContext;
        private readonly DbSet<Carbon> _dbSet;

        public CarbonRepository(IGBMSBESGContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Carbon>();
        }
        public override async Task<Carbon> CreateAsync(Carbon entity)
        {
            await _dbSet.AddAsync(entity);
            // SaveChangesAsync commits everything the shared context tracks, so other pending
            // edits on that context are saved by this call too.
            await _dbContext.SaveChangesAsync();
            return entity;
        }
        public override async Task<int> DeleteAsync(Carbon entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }
        public override async Task<IEnumerable<Carbon>> GetAllAsync()
        {
            return await _dbSet.Include(Item => Item.Category).Include(Item => Item.SystemType).Include(Item => Item.Unit).ToListAsync();
        }
        
        public override async Task<Carbon> GetByIdAsync(Guid id)
        {
            // FindAsync returns an already tracked instance without querying when it can, and it
            // applies no Include, so the navigations may be unloaded; an unknown id yields null.
            return await _dbSet.FindAsync(id);
        }
        public override async Task<Carbon> Read(Expression<Func<Carbon, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.Category).Include(Item => Item.SystemType).Include(Item => Item.Unit).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Carbon>> Reads(Expression<Func<Carbon, bool>> predicate)
        {
            // Nothing runs here; the query executes only when the caller enumerates it, which must
            // happen while the context is still alive.
            return _dbSet.Include(Item => Item.Category).Include(Item => Item.SystemType).Include(Item => Item.Unit).Where(predicate);
        }
        public override async Task<Carbon> UpdateAsync(Carbon entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }
    }
}
