/*
 * Reads and writes Area rows through an Entity Framework Core context, with the same DBSRepository
 * overrides as the other repositories here. Writes call SaveChangesAsync at once. Only the three
 * batch methods trap exceptions, clearing the change tracker and returning false. Queries other
 * than the key lookup eager load each area's City.
 */
using ZentaTia.PELLERIX.PMIS.Repository;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class AreaRepository : DBSRepository<Int32, Area, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Area> _dbSet;

        public AreaRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Area>();
        }

        public override async Task<Area> CreateAsync(Area entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Area entity)
        {
            _dbSet.Remove(entity);
            // Nothing catches a failed save here, so an exception, such as a database constraint
            // refusing the delete, reaches the caller and the entity stays tracked as Deleted.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Area> UpdateAsync(Area entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Area>> GetAllAsync()
        {
            return await _dbSet.Include(Item => Item.City).ToListAsync();
        }

        public override async Task<Area> GetByIdAsync(Int32 id)
        {
            // The int key goes straight to FindAsync, which returns null for an unknown id and
            // leaves City unloaded.
            return await _dbSet.FindAsync(id);
        }
        public override async Task<bool> CreateBatchAsync(IEnumerable<Area> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clear detaches every entity this context tracks, not only this batch, so any
                // other pending changes made through the same context are discarded as well.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Area> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Area> entity)
        {
            try
            {
                // If the save fails, the context's tracked changes are cleared and false is returned.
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
        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<Area, bool>> predicate)
        {
            // AnyAsync stops at the first match and returns only a bool. The predicate may test
            // City fields, but it must be something EF Core can translate to SQL.
            return await _dbSet.Include(a => a.City).AnyAsync(predicate);
        }
        public override async Task<Area> Read(System.Linq.Expressions.Expression<Func<Area, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.City).FirstOrDefault(predicate); 
        }

        public override async Task<IQueryable<Area>> Reads(System.Linq.Expressions.Expression<Func<Area, bool>> predicate)
        {
            // Each call builds a new filtered query with City included, and callers can chain more
            // filters or ordering before it runs.
            return _dbSet.Include(Item => Item.City).Where(predicate); 
        }
    }
}
