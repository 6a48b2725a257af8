/*
 * Repository for Alert entities over IGBMSPMISContext, overriding the generic DBSRepository
 * operations. Single-row writes save at once and let any exception from SaveChangesAsync reach the
 * caller, while the batch writes catch any failure, clear the change tracker and return false.
 * Query methods eager-load each alert's Project and AlertScope, except GetByIdAsync, which uses
 * FindAsync and loads no navigations. All methods share one context, so pending changes made by
 * other code on that context are saved together with the alert.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class AlertRepository : DBSRepository<Guid, Alert, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Alert> _dbSet;

        public AlertRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The DbSet is fetched once here, and every method below works on it and saves through
            // the same context.
            _dbSet = _dbContext.Set<Alert>();
        }

        public override async Task<Alert> CreateAsync(Alert entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Alert entity)
        {
            _dbSet.Remove(entity);
            // Returns the count SaveChangesAsync reports, which covers every tracked change
            // written on the context, not only this alert.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Alert> UpdateAsync(Alert entity)
        {
            // Update marks all of the entity's properties as modified, so every column is written
            // back, not only the ones that changed.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Alert>> GetAllAsync()
        {
            return await _dbSet.Include(Item => Item.Project).Include(Item => Item.AlertScope).ToListAsync();
        }

        public override async Task<Alert> GetByIdAsync(Guid id)
        {
            // FindAsync looks among tracked entities first and returns null when no row has this
            // key; Project and AlertScope are not loaded on the result.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<Alert> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clearing the tracker detaches the added alerts so a later SaveChangesAsync on
                // the same context does not try to save the failed batch again; it also detaches
                // every other tracked entity.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Alert> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Same recovery as CreateBatchAsync: everything is detached and the failure is
                // reported as false instead of an exception.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Alert> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clearing here detaches the removed alerts, so they are no longer pending
                // deletion on the shared context.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> IsExist(Expression<Func<Alert, bool>> predicate)
        {
            // The Include calls do not change which rows match; AnyAsync only tests whether at
            // least one alert satisfies the predicate.
            return await _dbSet.Include(Item => Item.Project).Include(Item => Item.AlertScope).AnyAsync(predicate);
        }

        public override async Task<Alert> Read(Expression<Func<Alert, bool>> predicate)
        {
            // The query runs when FirstOrDefault is called and yields null if no alert matches the
            // predicate.
            return _dbSet.Include(Item => Item.Project).Include(Item => Item.AlertScope).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Alert>> Reads(Expression<Func<Alert, bool>> predicate)
        {
            // Returns a query that has not run yet, so callers can add filtering, ordering or
            // paging before it reaches the database; the Includes apply when it is enumerated.
            return _dbSet.Include(Item => Item.Project).Include(Item => Item.AlertScope).Where(predicate);
        }
    }
}
