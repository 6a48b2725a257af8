/*
 * Saves and reads Page rows through the shared IGBMSPMISContext. List, existence and predicate
 * reads load each page's ProjectPermission. Writes stage a change on the Page set and then call
 * SaveChangesAsync on the whole context. The batch versions turn any exception into false after
 * clearing the change tracker, while single-entity writes let it propagate.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class PageRepository : DBSRepository<int, Page, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Page> _dbSet;

        public PageRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Page>();
        }

        public override async Task<Page> CreateAsync(Page entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Page entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Page> UpdateAsync(Page entity)
        {
            // Update marks the page as Modified so all its columns are written, and it also starts
            // tracking entities reachable from it.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Page>> GetAllAsync()
        {
            return await _dbSet.Include(Item => Item.ProjectPermission).ToListAsync();
        }

        public override async Task<Page> GetByIdAsync(int id)
        {
            // FindAsync serves a tracked Page from memory if one is present, and otherwise queries
            // by the int key. ProjectPermission is not loaded here.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<Page> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // After a failed save the pages are still tracked as Added. Clearing stops the
                // next SaveChangesAsync on this context from inserting them again, but it drops
                // every other tracked entity too.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Page> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Page> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public async override Task<bool> IsExist(Expression<Func<Page, bool>> predicate)
        {
            return await _dbSet.Include(a => a.ProjectPermission).AnyAsync(predicate);
        }

        public async override Task<Page> Read(Expression<Func<Page, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.ProjectPermission).FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<Page>> Reads(Expression<Func<Page, bool>> predicate)
        {
            // The query is only built here and runs when the caller enumerates it. The context
            // must therefore still be alive then, and any filters the caller adds become part of
            // the same database query.
            return _dbSet.Include(Item => Item.ProjectPermission).Where(predicate);
        }
    }
}
