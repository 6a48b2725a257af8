/*
 * Stores and queries ConstructionLabor rows keyed by Guid, and attaches each record's
 * HumanResourceType whenever GetAllAsync, Read or Reads return rows. Each write stages its change
 * on the set and then saves everything pending in the shared context. Batch methods turn any
 * exception into false after clearing the change tracker, while single-entity methods let it reach
 * the caller.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ConstructionLaborRepository : DBSRepository<Guid, ConstructionLabor, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ConstructionLabor> _dbSet;

        public ConstructionLaborRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ConstructionLabor>();
        }

        public override async Task<ConstructionLabor> CreateAsync(ConstructionLabor entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // The same instance is returned; because the context tracks it, any values the
            // database generates during the save are written back onto it.
            return entity;

        }

        public override async Task<int> DeleteAsync(ConstructionLabor entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ConstructionLabor> UpdateAsync(ConstructionLabor entity)
        {
            // Update attaches the entity as Modified, so the save writes every column, not just
            // the changed ones.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ConstructionLabor>> GetAllAsync()
        {
            return await _dbSet
                .Include(t => t.HumanResourceType)
                .ToListAsync();
        }

        public override async Task<ConstructionLabor> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ConstructionLabor> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                // Clearing the tracker keeps the failed batch from being attempted again by the
                // next SaveChangesAsync on this shared context.
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ConstructionLabor> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ConstructionLabor> entity)
        {
            try
            {
                // An empty sequence stages nothing, so the save writes no rows and the method
                // still returns true.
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

        public override async Task<bool> IsExist(Expression<Func<ConstructionLabor, bool>> predicate)
        {
            // AnyAsync stops at the first row that matches and returns false when the table is
            // empty or nothing matches.
            return await _dbSet
                .Include(t => t.HumanResourceType)
                .AnyAsync(predicate);
        }

        public override async Task<ConstructionLabor?> Read(Expression<Func<ConstructionLabor, bool>> predicate)
        {
            return _dbSet
                .Include(t => t.HumanResourceType)
                .FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ConstructionLabor>?> Reads(Expression<Func<ConstructionLabor, bool>> predicate)
        {
            // The Where is not run here, so the caller can add filters or paging before it
            // executes against this context.
            return _dbSet
                .Include(t => t.HumanResourceType)
                .Where(predicate);
        }
    }
}
