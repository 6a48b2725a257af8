/*
 * Keeps CalendarUser entities in the database through an Entity Framework Core context, overriding
 * the DBSRepository members. Reads other than GetByIdAsync eager load each entry's Calendar
 * navigation. Individual create, update and delete calls save at once and let failures propagate.
 * The batch calls catch those failures, clear the change tracker and return false.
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
    public class CalendarUserRepository : DBSRepository<Guid, CalendarUser, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<CalendarUser> _dbSet;

        public CalendarUserRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The set comes from the injected context, so every method here shares that context's
            // tracking state and pending changes.
            _dbSet = _dbContext.Set<CalendarUser>();
        }

        public override async Task<CalendarUser> CreateAsync(CalendarUser entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(CalendarUser entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<CalendarUser> UpdateAsync(CalendarUser entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            // The same instance is returned after the save, not a fresh copy read back from the
            // database.
            return entity;
        }

        public override async Task<IEnumerable<CalendarUser>> GetAllAsync()
        {
            // Calendar is joined in, so each entry arrives with its calendar populated.
            return await _dbSet.Include(Item => Item.Calendar).ToListAsync();
        }

        public override async Task<CalendarUser> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }
        public override async Task<bool> CreateBatchAsync(IEnumerable<CalendarUser> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clearing detaches the batch together with anything else the context is tracking,
                // so earlier unsaved edits on this context are lost too.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<CalendarUser> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<CalendarUser> entity)
        {
            try
            {
                // RemoveRange marks every entry Deleted. An empty sequence leaves nothing to save,
                // and the method still returns true.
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
        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<CalendarUser, bool>> predicate)
        {
            return await _dbSet.Include(Item => Item.Calendar).AnyAsync(predicate);
        }
        public override async Task<CalendarUser> Read(System.Linq.Expressions.Expression<Func<CalendarUser, bool>> predicate)
        {
            // The predicate is evaluated against the database with Calendar included, and null
            // comes back when no entry satisfies it.
            return _dbSet.Include(Item => Item.Calendar).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<CalendarUser>> Reads(System.Linq.Expressions.Expression<Func<CalendarUser, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.Calendar).Where(predicate);
        }
    }
}
