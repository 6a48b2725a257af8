/*
 * Stores and queries Calendar entities through an Entity Framework Core context by overriding the
 * DBSRepository members. GetAllAsync and GetByIdAsync return calendars without related data.
 * IsExist, Read and Reads include the Project, Notify and CalendarUser navigations in one query.
 * Single writes save at once and surface exceptions, while batch writes turn any exception into
 * false after clearing the tracker.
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
    public class CalendarRepository : DBSRepository<Guid, Calendar, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Calendar> _dbSet;

        public CalendarRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Calendar>();
        }

        public override async Task<Calendar> CreateAsync(Calendar entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Calendar entity)
        {
            _dbSet.Remove(entity);
            // The entity is marked Deleted and saved. If the save throws, it stays tracked in that
            // state, and a later save through this context attempts the delete again.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Calendar> UpdateAsync(Calendar entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Calendar>> GetAllAsync()
        {
            // Only the Calendar rows are read here, and the Project, Notify and CalendarUser
            // navigations are left unloaded, unlike in Read and Reads.
            return await _dbSet.ToListAsync();
        }

        public override async Task<Calendar> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }
        public override async Task<bool> CreateBatchAsync(IEnumerable<Calendar> entity)
        {
            try
            {
                // All calendars are marked Added before one SaveChangesAsync call, which writes
                // them in a single transaction where the database provider supports it.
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Calendar> entity)
        {
            try
            {
                // All entities are marked fully modified. On failure the context's tracked changes
                // are cleared.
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Calendar> entity)
        {
            try
            {
                // If the save throws, the context's tracked changes are cleared and false is returned.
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
        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<Calendar, bool>> predicate)
        {
            // The predicate alone decides the result. It may test Project, Notify or CalendarUser
            // fields as long as EF Core can translate it to SQL.
            return await _dbSet.Include(a => a.Project)
                                .Include(a => a.Notify)
                                .Include(a => a.CalendarUser).AnyAsync(predicate);
        }
        public override async Task<Calendar> Read(System.Linq.Expressions.Expression<Func<Calendar, bool>> predicate)
        {
            return _dbSet.Include(a => a.Project)
                                .Include(a => a.Notify)
                                .Include(a => a.CalendarUser).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Calendar>> Reads(System.Linq.Expressions.Expression<Func<Calendar, bool>> predicate)
        {
            // The caller receives the query before it runs, so it can add ordering or paging, and
            // it must enumerate the query while this context is still open.
            return _dbSet.Include(a => a.Project)
                                .Include(a => a.Notify)
                                .Include(a => a.CalendarUser).Where(predicate);
        }
    }
}
