/*
 * Writes and reads Submission rows with a wide graph of related data: SubmissionWorkItem,
 * QualityStandard, EvaluationCriteria with its SubmissionData, ConstructionMaterial,
 * ContractorApplication, EvaluationResult and EvaluationRecord. The same chain of seven Includes
 * is written out in GetAllAsync, IsExist, Read and Reads, while GetByIdAsync loads none of it, so
 * a navigation added in one place belongs in the others. Single writes save at once and throw on
 * failure, while batch writes report failure as false.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;

public class SubmissionRepository : DBSRepository<Guid, Submission, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<Submission> _dbSet;

    public SubmissionRepository(IGBMSPMISContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<Submission>();
    }

    /// <summary>
    /// The entity is saved in the same call and returned as the same instance, so values generated
    /// during the save are visible on it.
    /// </summary>
    public override async Task<Submission> CreateAsync(Submission entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public override async Task<int> DeleteAsync(Submission entity)
    {
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<Submission> UpdateAsync(Submission entity)
    {
        // Update walks the object graph, so loaded navigations such as EvaluationCriteria are
        // tracked and saved along with the submission.
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public override async Task<IEnumerable<Submission>> GetAllAsync()
    {
        // ThenInclude applies to EvaluationCriteria only; the other six navigations are loaded one
        // level deep.
        return await _dbSet
            .Include(Item => Item.SubmissionWorkItem)
            .Include(Item => Item.QualityStandard)
            .Include(Item => Item.EvaluationCriteria)
                .ThenInclude(Item => Item.SubmissionData)
            .Include(Item => Item.ConstructionMaterial)
            .Include(Item => Item.ContractorApplication)
            .Include(Item => Item.EvaluationResult)
            .Include(Item => Item.EvaluationRecord)
            .ToListAsync();
    }

    public override async Task<Submission?> GetByIdAsync(Guid id)
    {
        // FindAsync skips all seven Includes, so navigations are loaded only if their rows are
        // already tracked.
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// Whole range saved at once; failures return false instead of throwing, and clear the
    /// context's tracked changes.
    /// </summary>
    public override async Task<bool> CreateBatchAsync(IEnumerable<Submission> entity)
    {
        try
        {
            await _dbSet.AddRangeAsync(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Clearing the tracker detaches every entity in the context, so changes to submissions
            // read earlier through it are no longer saved.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> UpdateBatchAsync(IEnumerable<Submission> entity)
    {
        try
        {
            // An empty range leaves nothing to save and returns true; a null one is caught and
            // returns false.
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

    public override async Task<bool> DeleteBatchAsync(IEnumerable<Submission> entity)
    {
        try
        {
            // Each submission needs only its key; untracked ones are attached as Deleted and
            // removed in one save.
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

    public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<Submission, bool>> predicate)
    {
        return await _dbSet
            .Include(Item => Item.SubmissionWorkItem)
            .Include(Item => Item.QualityStandard)
            .Include(Item => Item.EvaluationCriteria)
                .ThenInclude(Item => Item.SubmissionData)
            .Include(Item => Item.ConstructionMaterial)
            .Include(Item => Item.ContractorApplication)
            .Include(Item => Item.EvaluationResult)
            .Include(Item => Item.EvaluationRecord)
            .AnyAsync(predicate);
    }

    public override async Task<Submission?> Read(System.Linq.Expressions.Expression<Func<Submission, bool>> predicate)
    {
        // The synchronous FirstOrDefault blocks the calling thread until the row and its graph
        // load, and null comes back when nothing matches.
        return _dbSet
            .Include(Item => Item.SubmissionWorkItem)
            .Include(Item => Item.QualityStandard)
            .Include(Item => Item.EvaluationCriteria)
                .ThenInclude(Item => Item.SubmissionData)
            .Include(Item => Item.ConstructionMaterial)
            .Include(Item => Item.ContractorApplication)
            .Include(Item => Item.EvaluationResult)
            .Include(Item => Item.EvaluationRecord)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<Submission>> Reads(System.Linq.Expressions.Expression<Func<Submission, bool>> predicate)
    {
        // The query is deferred: it runs with all seven Includes only when the caller enumerates
        // it, and the context must still be alive then.
        return _dbSet
            .Include(Item => Item.SubmissionWorkItem)
            .Include(Item => Item.QualityStandard)
            .Include(Item => Item.EvaluationCriteria)
                .ThenInclude(Item => Item.SubmissionData)
            .Include(Item => Item.ConstructionMaterial)
            .Include(Item => Item.ContractorApplication)
            .Include(Item => Item.EvaluationResult)
            .Include(Item => Item.EvaluationRecord)
            .Where(predicate);
    }


}
