/*
 * Reads and writes SystemType entities through an Entity Framework Core context, loading the
 * Carbon navigation on list and predicate reads. Creates, updates and deletes each end in one
 * SaveChangesAsync, so each is committed before it returns.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.BESG.Repository
{
    public class SystemTypeRepository : DBSRepository<Guid, SystemType, IGBMSBESGContext>
    {
        private readonly IGBMSBESGContext _dbContext;
        private readonly DbSet<SystemType> _dbSet;

        public SystemTypeRepository(IGBMSBESGContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<SystemType>();
        }
        public override async Task<SystemType> CreateAsync(SystemType entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // The same instance is returned, and after saving, EF Core has copied any
            // store-generated values back onto it.
            return entity;
        }
        public override async Task<int> DeleteAsync(SystemType entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }
        public override async Task<IEnumerable<SystemType>> GetAllAsync()
        {
            // ToListAsync loads the whole table with Carbon attached; there is no paging or
            // filter.
            return await _dbSet.Include(Item => Item.Carbon).ToListAsync() ;
        }
        
        public override async Task<SystemType> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }
        public override async Task<SystemType> Read(Expression<Func<SystemType, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.Carbon).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<SystemType>> Reads(Expression<Func<SystemType, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.Carbon).Where(predicate);
        }
        public override async Task<SystemType> UpdateAsync(SystemType entity)
        {
            // Update marks the entity as Modified, so every column is written; related entities
            // reachable from it are also tracked, and those with keys set are marked Modified.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }
    }
}
