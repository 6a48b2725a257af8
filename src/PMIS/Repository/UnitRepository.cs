/*
 * Stores and queries Unit rows through one context shared with the base repository. Unlike the
 * other repositories, it loads no navigations, so every read returns only Unit columns.
 * Single-entity writes save at once and throw on failure, while batch writes report failure as
 * false.
 */
using ZentaTia.PELLERIX.PMIS.Repository;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;
public class UnitRepository : DBSRepository<Guid, Unit, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<Unit> _dbSet;
    public UnitRepository(IGBMSPMISContext dbContext) : base(dbContext) 
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<Unit>();
    }

    public override async Task<Unit> CreateAsync(Unit entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<int> DeleteAsync(Unit entity)
    {
        // Remove attaches a detached Unit before marking it Deleted. The returned count covers all
        // entries the shared context saved.
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<Unit> UpdateAsync(Unit entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    /// <summary>
    /// Loads the entire Unit table into memory with no filter.
    /// </summary>
    public override async Task<IEnumerable<Unit>> GetAllAsync()
    {
        return await _dbSet
            .ToListAsync();
    }

    public override async Task<Unit> GetByIdAsync(Guid id)
    {
        // A tracked Unit with the key is returned without a database round trip. Otherwise the key
        // is queried, and null means it does not exist.
        return await _dbSet.FindAsync(id);
    }

    public override async Task<bool> CreateBatchAsync(IEnumerable<Unit> entity)
    {
        // Errors from add or save become false; the context's tracked changes are then
        // cleared.
        try
        {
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

    public override async Task<bool> UpdateBatchAsync(IEnumerable<Unit> entity)
    {
        try
        {
            // UpdateRange marks each Unit Modified, writing all of its columns in the single save
            // that follows.
            _dbSet.UpdateRange(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Every tracked entity is detached, so failed entries cannot be picked up by a later
            // save on the same context.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> DeleteBatchAsync(IEnumerable<Unit> entity)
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

    public override async Task<bool> IsExist(Expression<Func<Unit, bool>> predicate)
    {
        // Runs an EXISTS-style query translated from the predicate, without loading any rows.
        return await _dbSet
            .AnyAsync(predicate);
    }

    public override async Task<Unit> Read(Expression<Func<Unit, bool>> predicate)
    {
        // The query executes synchronously, and a miss yields null.
        return _dbSet
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<Unit>> Reads(Expression<Func<Unit, bool>> predicate)
    {
        // Returns an unexecuted query for the caller to compose further or enumerate.
        return _dbSet
            .Where(predicate);
    }
}
