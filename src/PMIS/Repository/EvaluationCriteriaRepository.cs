/*
 * Stores and queries EvaluationCriteria rows through one IGBMSPMISContext, the same instance
 * passed to the DBSRepository base. Every write stages its change on the cached DbSet and calls
 * SaveChangesAsync straight away. That save also flushes anything else the context already tracks.
 * Queries other than GetByIdAsync eagerly load SubmissionData and its SubmissionDataFile, and the
 * batch methods stage a whole range before saving once.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class EvaluationCriteriaRepository : DBSRepository<Guid, EvaluationCriteria, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<EvaluationCriteria> _dbSet;

        public EvaluationCriteriaRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<EvaluationCriteria>();

        }

        public override async Task<EvaluationCriteria> CreateAsync(EvaluationCriteria entity)
        {
            await _dbSet.AddAsync(entity);
            // Store-generated key values are written back onto this same instance during the save,
            // so the returned entity carries them.
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(EvaluationCriteria entity)
        {
            _dbSet.Remove(entity);
            // The count covers every row this save wrote, not just this entity; an untracked
            // entity is attached first and then marked Deleted.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<EvaluationCriteria> UpdateAsync(EvaluationCriteria entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<EvaluationCriteria>> GetAllAsync()
        {
            // ThenInclude hangs off SubmissionData, so each criterion arrives with its
            // SubmissionData and that data's SubmissionDataFile.
            return await _dbSet.Include(Item => Item.SubmissionData).ThenInclude(Item => Item.SubmissionDataFile).ToListAsync();

        }

        public override async Task<EvaluationCriteria> GetByIdAsync(Guid id)
        {
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// Any failure is swallowed and reported as false; the context's tracked changes are then
        /// cleared.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<EvaluationCriteria> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                // A single SaveChangesAsync covers the whole range, so on a relational provider
                // the batch is written in one transaction: all rows or none.
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<EvaluationCriteria> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<EvaluationCriteria> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clearing detaches every tracked entity, not only this batch, so entities that
                // other callers staged earlier on this context are dropped too.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> IsExist(Expression<Func<EvaluationCriteria, bool>> predicate)
        {
            return await _dbSet.Include(Item => Item.SubmissionData).ThenInclude(Item => Item.SubmissionDataFile).AnyAsync(predicate);
        }

        public override async Task<EvaluationCriteria> Read(Expression<Func<EvaluationCriteria, bool>> predicate)
        {
            // With no ordering, the database decides which of several matching rows is returned;
            // null comes back when none match.
            return  _dbSet.Include(Item => Item.SubmissionData).ThenInclude(Item => Item.SubmissionDataFile).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<EvaluationCriteria>> Reads(Expression<Func<EvaluationCriteria, bool>> predicate)
        {
            return  _dbSet.Include(Item => Item.SubmissionData).ThenInclude(Item => Item.SubmissionDataFile).Where(predicate);
        }

    }
}
