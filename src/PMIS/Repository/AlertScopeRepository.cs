/*
 * Stores and queries AlertScope rows through an Entity Framework Core context given to the
 * constructor, overriding each data method of the DBSRepository base. Single-entity writes save at
 * once and let exceptions reach the caller. The batch writes catch any failure, reset the
 * context's change tracker and report false. Every read except GetByIdAsync eager loads each
 * scope's Alert and that alert's Project in the same query.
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
    public class AlertScopeRepository : DBSRepository<Guid, AlertScope, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<AlertScope> _dbSet;

        public AlertScopeRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<AlertScope>();
        }

        public override async Task<AlertScope> CreateAsync(AlertScope entity)
        {
            await _dbSet.AddAsync(entity);
            // Saving straight after the add makes each call its own round trip, and any values the
            // database generates are written back onto the returned instance.
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(AlertScope entity)
        {
            _dbSet.Remove(entity);
            // The count is every row the save wrote, so it also covers any other changes still
            // pending on this context, not only this delete.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<AlertScope> UpdateAsync(AlertScope entity)
        {
            // Update attaches the entity as Modified, so every mapped column is written, not just
            // the ones that changed.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<AlertScope>> GetAllAsync()
        {
            // Alert and then Alert.Project are loaded in one query, so callers can read
            // scope.Alert.Project without another round trip.
            return await _dbSet.Include(Item => Item.Alert).ThenInclude(a => a.Project).ToListAsync();
        }

        public override async Task<AlertScope> GetByIdAsync(Guid id)
        {
            // FindAsync returns an instance the context already tracks without querying, or null
            // when no row has that key, and loads no related data.
            return await _dbSet.FindAsync(id);
        }
        public override async Task<bool> CreateBatchAsync(IEnumerable<AlertScope> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // On failure the context's tracked changes are cleared, so a later save on the
                // same context does not try them again.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<AlertScope> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<AlertScope> entity)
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
        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<AlertScope, bool>> predicate)
        {
            return await _dbSet.Include(Item => Item.Alert).ThenInclude(a => a.Project).AnyAsync(predicate);
        }
        public override async Task<AlertScope> Read(System.Linq.Expressions.Expression<Func<AlertScope, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.Alert).ThenInclude(a => a.Project).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<AlertScope>> Reads(System.Linq.Expressions.Expression<Func<AlertScope, bool>> predicate)
        {
            // The query is returned before it runs and executes only when the caller enumerates
            // it, which must happen while this context is still alive.
            return _dbSet.Include(Item => Item.Alert).ThenInclude(a => a.Project).Where(predicate);
        }
    }
}
