/*
 * Writes and reads SubmissionData rows, and every read except GetByIdAsync eager-loads
 * SubmissionDataFile. Single writes save immediately and throw on failure. Batch writes save a
 * range in one call, and on any exception they clear the change tracker and return false.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;

public class SubmissionDataRepository : DBSRepository<Guid, SubmissionData, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<SubmissionData> _dbSet;

    public SubmissionDataRepository(IGBMSPMISContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<SubmissionData>();
    }

    public override async Task<SubmissionData> CreateAsync(SubmissionData entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public override async Task<int> DeleteAsync(SubmissionData entity)
    {
        // Remove attaches an untracked entity as Deleted, so an instance carrying only its key is
        // enough.
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<SubmissionData> UpdateAsync(SubmissionData entity)
    {
        // Update also tracks reachable related entities, such as a loaded SubmissionDataFile, and
        // writes them in the same save.
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public override async Task<IEnumerable<SubmissionData>> GetAllAsync()
    {
        return await _dbSet.Include(Item => Item.SubmissionDataFile)
            .ToListAsync();
    }

    public override async Task<SubmissionData?> GetByIdAsync(Guid id)
    {
        // There is no Include here, so SubmissionDataFile is filled only if it is already tracked
        // by this context.
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// Adds all items in one save; any exception turns into false and clears the context's tracked
    /// changes.
    /// </summary>
    public override async Task<bool> CreateBatchAsync(IEnumerable<SubmissionData> entity)
    {
        try
        {
            await _dbSet.AddRangeAsync(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // This detaches everything the context tracks, not just this range, so entities read
            // earlier through the context stop being tracked.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> UpdateBatchAsync(IEnumerable<SubmissionData> entity)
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

    public override async Task<bool> DeleteBatchAsync(IEnumerable<SubmissionData> entity)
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

    public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<SubmissionData, bool>> predicate)
    {
        // Include does not change the bool; only the predicate, translated into the query, decides
        // the result.
        return await _dbSet
            .Include(Item => Item.SubmissionDataFile)
            .AnyAsync(predicate);
    }

    public override async Task<SubmissionData?> Read(System.Linq.Expressions.Expression<Func<SubmissionData, bool>> predicate)
    {
        // Runs synchronously before the Task is returned, and returns null when nothing matches.
        return _dbSet.Include(Item => Item.SubmissionDataFile)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<SubmissionData>> Reads(System.Linq.Expressions.Expression<Func<SubmissionData, bool>> predicate)
    {
        // The query is returned unexecuted, so the caller can still filter or page it before the
        // database is queried.
        return _dbSet.Include(Item => Item.SubmissionDataFile)
            .Where(predicate);

    }
}
