/*
 * Stores and queries GovernmentProgress rows through one IGBMSPMISContext, shared with the
 * DBSRepository base. Each create, update or delete is committed at once by SaveChangesAsync, and
 * the batch versions write a whole range with one save. Queries other than GetByIdAsync load the
 * related WorkItem in the same round trip.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class GovernmentProgressRepository : DBSRepository<Guid, GovernmentProgress, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<GovernmentProgress> _dbSet;

        public GovernmentProgressRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<GovernmentProgress>();

        }

        public override async Task<GovernmentProgress> CreateAsync(GovernmentProgress entity)
        {
            await _dbSet.AddAsync(entity);
            // AddAsync only marks the entity Added; no row exists until SaveChangesAsync on the
            // next line succeeds.
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(GovernmentProgress entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<GovernmentProgress> UpdateAsync(GovernmentProgress entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<GovernmentProgress>> GetAllAsync()
        {
            // WorkItem is joined in, so each progress record is returned with WorkItem set.
            return await _dbSet.Include(Item => Item.WorkItem).ToListAsync();

        }

        public override async Task<GovernmentProgress> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<GovernmentProgress> entity)
        {
            try
            {
                // Any exception yields false and clears the context's tracked changes.
                await _dbSet.AddRangeAsync(entity);
                // One save covers the whole range, so a relational provider commits all rows or
                // none of them.
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<GovernmentProgress> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<GovernmentProgress> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clear also drops changes that other code staged on this shared context, so no
                // later save writes them either.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> IsExist(Expression<Func<GovernmentProgress, bool>> predicate)
        {
            // True when at least one row matches the predicate, which the provider must be able to
            // translate to SQL.
            return await _dbSet.Include(Item => Item.WorkItem).AnyAsync(predicate);

        }

        public override async Task<GovernmentProgress> Read(Expression<Func<GovernmentProgress, bool>> predicate)
        {
            // Null when no row matches; among several matches, the database decides which one is
            // returned because no order is given.
            return _dbSet.Include(Item => Item.WorkItem).FirstOrDefault(predicate);

        }

        public override async Task<IQueryable<GovernmentProgress>> Reads(Expression<Func<GovernmentProgress, bool>> predicate)
        {
            // Deferred: the query runs only when enumerated, against this repository's context,
            // and callers may add further filters before that.
            return _dbSet.Include(Item => Item.WorkItem).Where(predicate);

        }




    }
}
