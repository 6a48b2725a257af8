/*
 * Stores and queries ConstructionLog rows keyed by Guid. The list and predicate reads load in one
 * query the related overview with its work item, the material with its submission, and the labor
 * and machine data. Each write stages its change on the set and then saves the whole shared
 * context, so it also commits whatever else is pending there. Batch writes report failure as false
 * after clearing the change tracker; single writes let exceptions propagate. The lookup by id
 * loads none of these related entities.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ConstructionLogRepository : DBSRepository<Guid, ConstructionLog, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ConstructionLog> _dbSet;

        public ConstructionLogRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ConstructionLog>();
        }

        public override async Task<ConstructionLog> CreateAsync(ConstructionLog entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;

        }

        public override async Task<int> DeleteAsync(ConstructionLog entity)
        {
            _dbSet.Remove(entity);
            // The result counts every row the save writes, not only this entry, when other changes
            // are pending in the context.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ConstructionLog> UpdateAsync(ConstructionLog entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ConstructionLog>> GetAllAsync()
        {
            // Each ThenInclude nests under the Include before it: WorkItem is loaded through
            // ConstructionOverview, and Submission through ConstructionMaterial.
            return await _dbSet
                .Include(t => t.ConstructionOverview)
                    .ThenInclude(t => t.WorkItem)
                .Include(t => t.ConstructionMaterial)
                    .ThenInclude(t => t.Submission)
                .Include(t => t.ConstructionLabor)
                .Include(t => t.ConstructionMachine)
                .ToListAsync();
        }

        public override async Task<ConstructionLog> GetByIdAsync(Guid id)
        {
            // FindAsync returns an already tracked instance when there is one, otherwise it
            // queries by key; it gives null for an unknown id and includes no related data.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ConstructionLog> entity)
        {
            try
            {
                // One save for the whole batch; an exception is swallowed and reported only as
                // false, and the context's tracked changes are cleared.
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ConstructionLog> entity)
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
                // Clear detaches every entity the context tracks, including ones loaded or staged
                // through other repositories that share it.
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ConstructionLog> entity)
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

        public override async Task<bool> IsExist(Expression<Func<ConstructionLog, bool>> predicate)
        {
            // AnyAsync returns false on an empty table; the predicate is translated to SQL, so it
            // may use only members that Entity Framework can translate.
            return await _dbSet
                .Include(t => t.ConstructionOverview)
                    .ThenInclude(t => t.WorkItem)
                .Include(t => t.ConstructionMaterial)
                    .ThenInclude(t => t.Submission)
                .Include(t => t.ConstructionLabor)
                .Include(t => t.ConstructionMachine)
                .AnyAsync(predicate);
        }

        public override async Task<ConstructionLog?> Read(Expression<Func<ConstructionLog, bool>> predicate)
        {
            // The query runs before the method returns and gives either an entry with its related
            // data loaded or null when nothing matches.
            return _dbSet
                .Include(t => t.ConstructionOverview)
                    .ThenInclude(t => t.WorkItem)
                .Include(t => t.ConstructionMaterial)
                    .ThenInclude(t => t.Submission)
                .Include(t => t.ConstructionLabor)
                .Include(t => t.ConstructionMachine)
                .FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ConstructionLog>?> Reads(Expression<Func<ConstructionLog, bool>> predicate)
        {
            // The query is returned unexecuted, and each enumeration by the caller runs it again
            // against this context.
            return _dbSet
                .Include(t => t.ConstructionOverview)
                    .ThenInclude(t => t.WorkItem)
                .Include(t => t.ConstructionMaterial)
                    .ThenInclude(t => t.Submission)
                .Include(t => t.ConstructionLabor)
                .Include(t => t.ConstructionMachine)
                .Where(predicate);
        }
    }
}
