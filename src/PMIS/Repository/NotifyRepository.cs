/*
 * Saves and reads Notify rows through the shared IGBMSPMISContext. List, existence and predicate
 * reads load each notify's Calendar and that calendar's CalendarUser. Every write stages a change
 * on the Notify set and then calls SaveChangesAsync on the whole context, so other pending changes
 * are saved in the same call. Single-entity writes let exceptions reach the caller, while batch
 * writes turn them into false.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class NotifyRepository : DBSRepository<Guid, Notify, IGBMSPMISContext>
    {
        /// <summary>
        /// Held here so the overrides can call SaveChangesAsync and reach ChangeTracker directly.
        /// </summary>
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Notify> _dbSet;

        public NotifyRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Notify>();
        }

        public override async Task<Notify> CreateAsync(Notify entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Notify entity)
        {
            _dbSet.Remove(entity);
            // The result is the count of entries SaveChangesAsync wrote, and it covers every
            // pending change on the context, not only this one. For example, a lone delete with no
            // cascades and nothing else pending gives 1.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<Notify> UpdateAsync(Notify entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<Notify>> GetAllAsync()
        {
            return await _dbSet.Include(t=>t.Calendar).ThenInclude(t=>t.CalendarUser).ToListAsync();
        }

        public override async Task<Notify> GetByIdAsync(Guid id)
        {
            // FindAsync returns an already tracked instance without a query if one exists, and
            // otherwise queries by key. No Calendar is loaded here, and the result is null when
            // the key is absent.
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// Returns false instead of throwing on any failure; the context's tracked changes are
        /// cleared after a failed save.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<Notify> entity)
        {
            // An empty sequence still reaches SaveChangesAsync, which then writes only what else
            // was pending, and the method returns true.
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // Clear detaches every entity the context tracks, including ones loaded or staged
                // by other code sharing this context.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<Notify> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Notify> entity)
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

        public async override Task<bool> IsExist(Expression<Func<Notify, bool>> predicate)
        {
            return await _dbSet.Include(t => t.Calendar).ThenInclude(t => t.CalendarUser).AnyAsync(predicate);
        }

        public async override Task<Notify> Read(Expression<Func<Notify, bool>> predicate)
        {
            // FirstOrDefault runs synchronously, so the calling thread blocks on the database. The
            // result is null when no Notify matches.
            return _dbSet.Include(t => t.Calendar).ThenInclude(t => t.CalendarUser).FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<Notify>> Reads(Expression<Func<Notify, bool>> predicate)
        {
            return _dbSet.Include(t => t.Calendar).ThenInclude(t => t.CalendarUser).Where(predicate);
        }
    }
}
