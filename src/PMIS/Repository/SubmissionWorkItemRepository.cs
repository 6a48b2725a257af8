/*
 * Stores and queries SubmissionWorkItem rows through one context shared with the DBSRepository
 * base. Single-entity writes stage a change on the DbSet and save it at once, and let exceptions
 * reach the caller. Batch writes save a whole collection in one call and turn any failure into
 * false after detaching everything the context tracks. Every read except GetByIdAsync eager-loads
 * the Submission and WorkItem navigations.
 */
using ZentaTia.PELLERIX.PMIS.Repository;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;
public class SubmissionWorkItemRepository : DBSRepository<Guid, SubmissionWorkItem, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<SubmissionWorkItem> _dbSet;
    /// <summary>
    /// The context is passed to the base and also kept here, so each SaveChangesAsync below also
    /// saves changes staged on this context by any other code sharing it.
    /// </summary>
    public SubmissionWorkItemRepository(IGBMSPMISContext dbContext) : base(dbContext) 
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<SubmissionWorkItem>();
    }

    public override async Task<SubmissionWorkItem> CreateAsync(SubmissionWorkItem entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<int> DeleteAsync(SubmissionWorkItem entity)
    {
        _dbSet.Remove(entity);
        // The count comes from SaveChangesAsync, so it covers every entry written, including other
        // pending changes on the shared context.
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<SubmissionWorkItem> UpdateAsync(SubmissionWorkItem entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<IEnumerable<SubmissionWorkItem>> GetAllAsync()
    {
        return await _dbSet
            .Include(Item=>Item.Submission)
            .Include(Item=>Item.WorkItem)
            .ToListAsync();
    }

    /// <summary>
    /// FindAsync returns an entity the context already tracks without a query, and otherwise looks
    /// up the key. Navigations are not loaded, and a missing key gives null.
    /// </summary>
    public override async Task<SubmissionWorkItem> GetByIdAsync(Guid id)
    {
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// The whole collection goes through one SaveChangesAsync call. An empty collection saves
    /// nothing and still returns true.
    /// </summary>
    public override async Task<bool> CreateBatchAsync(IEnumerable<SubmissionWorkItem> entity)
    {
        try
        {
            await _dbSet.AddRangeAsync(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Clear detaches every tracked entity, not only this batch, so any unsaved work on the
            // shared context is dropped as well.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> UpdateBatchAsync(IEnumerable<SubmissionWorkItem> entity)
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

    public override async Task<bool> DeleteBatchAsync(IEnumerable<SubmissionWorkItem> entity)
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

    public override async Task<bool> IsExist(Expression<Func<SubmissionWorkItem, bool>> predicate)
    {
        return await _dbSet
            .Include(Item => Item.Submission)
            .Include(Item => Item.WorkItem)
            .AnyAsync(predicate);
    }

    public override async Task<SubmissionWorkItem> Read(Expression<Func<SubmissionWorkItem, bool>> predicate)
    {
        // FirstOrDefault runs synchronously before the task is returned, and gives null when no
        // row matches.
        return _dbSet
            .Include(Item => Item.Submission)
            .Include(Item => Item.WorkItem)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<SubmissionWorkItem>> Reads(Expression<Func<SubmissionWorkItem, bool>> predicate)
    {
        // Nothing runs here: the filtered query with its includes executes only when the caller
        // enumerates it, so the context must still be alive then.
        return _dbSet
            .Include(Item => Item.Submission)
            .Include(Item => Item.WorkItem)
            .Where(predicate);
    }
}
