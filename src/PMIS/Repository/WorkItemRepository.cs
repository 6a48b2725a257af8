/*
 * Stores and queries WorkItem rows, each with its Project, through one context shared with the
 * base repository. Each write stages its change and saves at once. Single-entity methods throw on
 * failure, while batch methods return false and detach everything tracked. Reads apply the Project
 * include, except GetByIdAsync, which looks up by key.
 */
using ZentaTia.PELLERIX.PMIS.Repository;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;
public class WorkItemRepository : DBSRepository<Guid, WorkItem, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<WorkItem> _dbSet;
    public WorkItemRepository(IGBMSPMISContext dbContext) : base(dbContext) 
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<WorkItem>();
    }

    public override async Task<WorkItem> CreateAsync(WorkItem entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<int> DeleteAsync(WorkItem entity)
    {
        // Remove marks the item Deleted, attaching it first if needed. The result is the total
        // entries saved by the context.
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<WorkItem> UpdateAsync(WorkItem entity)
    {
        // Marks every property Modified, so all columns are overwritten with the entity's current
        // values.
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<IEnumerable<WorkItem>> GetAllAsync()
    {
        // Materializes all work items with their Project in one query.
        return await _dbSet
            .Include(Item=>Item.Project)
            .ToListAsync();
    }

    public override async Task<WorkItem> GetByIdAsync(Guid id)
    {
        // Returns a tracked instance if the context already has one. Otherwise it queries by key,
        // without Project, and yields null when the key is absent.
        return await _dbSet.FindAsync(id);
    }

    public override async Task<bool> CreateBatchAsync(IEnumerable<WorkItem> entity)
    {
        try
        {
            // All items are saved together. An empty input results in a save with no changes and a
            // true result.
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

    public override async Task<bool> UpdateBatchAsync(IEnumerable<WorkItem> entity)
    {
        try
        {
            _dbSet.UpdateRange(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Detaches every entity on the context, so other pending changes sharing it are lost.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> DeleteBatchAsync(IEnumerable<WorkItem> entity)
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

    public override async Task<bool> IsExist(Expression<Func<WorkItem, bool>> predicate)
    {
        // Translated to SQL, so the predicate may test Project fields.
        return await _dbSet
            .Include(Item => Item.Project)
            .AnyAsync(predicate);
    }

    public override async Task<WorkItem> Read(Expression<Func<WorkItem, bool>> predicate)
    {
        // Executes synchronously and yields null on no match.
        return _dbSet
            .Include(Item => Item.Project)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<WorkItem>> Reads(Expression<Func<WorkItem, bool>> predicate)
    {
        // The returned query is deferred and runs when enumerated.
        return _dbSet
            .Include(Item => Item.Project)
            .Where(predicate);
    }
}
