/*
 * Writes and reads ProjectRoleUser rows through the injected context. Single writes save at once
 * and let exceptions through. Batch writes save a whole range in one SaveChangesAsync call and map
 * any exception to false. Every read except GetByIdAsync eager-loads ProjectRole with its
 * ProjectPermission and Project, and this chain is repeated in four methods that must change
 * together.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;

public class ProjectRoleUserRepository : DBSRepository<Guid, ProjectRoleUser, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<ProjectRoleUser> _dbSet;

    public ProjectRoleUserRepository(IGBMSPMISContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<ProjectRoleUser>();
    }



    /// <summary>
    /// Returns the instance passed in, now tracked by the context; an exception from the save
    /// reaches the caller.
    /// </summary>
    public override async Task<ProjectRoleUser> CreateAsync(ProjectRoleUser entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public override async Task<int> DeleteAsync(ProjectRoleUser entity)
    {
        _dbSet.Remove(entity);
        // The result is the count of state entries written, so other pending changes in this
        // context are also saved and counted.
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<ProjectRoleUser> UpdateAsync(ProjectRoleUser entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    public override async Task<IEnumerable<ProjectRoleUser>> GetAllAsync()
    {
        // Two Include(ProjectRole) calls let ThenInclude load two branches, ProjectPermission and
        // Project, under the same navigation.
        return await _dbSet
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.ProjectPermission)
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.Project)
            .ToListAsync();
    }

    public override async Task<ProjectRoleUser?> GetByIdAsync(Guid id)
    {
        // FindAsync answers from tracked entities first and applies none of the Include paths, so
        // ProjectRole is filled only if it is already tracked.
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// One save for the whole range, so either all rows are added or none; any failure, including
    /// an empty or invalid input, is reported only as false and clears the context's tracked changes.
    /// </summary>
    public override async Task<bool> CreateBatchAsync(IEnumerable<ProjectRoleUser> entity)
    {
        try
        {
            await _dbSet.AddRangeAsync(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Clear detaches every entity the context tracks, not only this batch, so unrelated
            // pending changes in the same context are dropped too.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> UpdateBatchAsync(IEnumerable<ProjectRoleUser> entity)
    {
        try
        {
            // An empty range saves nothing and returns true; a null one throws inside the try and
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

    public override async Task<bool> DeleteBatchAsync(IEnumerable<ProjectRoleUser> entity)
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

    public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<ProjectRoleUser, bool>> predicate)
    {
        return await _dbSet
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.ProjectPermission)
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.Project)
            .AnyAsync(predicate);
    }

    public override async Task<ProjectRoleUser?> Read(System.Linq.Expressions.Expression<Func<ProjectRoleUser, bool>> predicate)
    {
        // The synchronous FirstOrDefault runs the query before the Task is returned, and null
        // comes back when no row matches.
        return _dbSet
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.ProjectPermission)
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.Project)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<ProjectRoleUser>> Reads(System.Linq.Expressions.Expression<Func<ProjectRoleUser, bool>> predicate)
    {
        // Nothing is executed here; the query runs when the caller enumerates it, so the context
        // must still be alive then.
        return _dbSet
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.ProjectPermission)
            .Include(Item => Item.ProjectRole)
                .ThenInclude(Item => Item.Project)
            .Where(predicate);
            
    }
}
