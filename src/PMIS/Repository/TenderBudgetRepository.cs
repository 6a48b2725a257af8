/*
 * Stores and queries TenderBudget rows, each tied to a Project, through one context shared with
 * the base repository. Writes stage changes on the DbSet and save them immediately. Single-entity
 * writes throw on failure, while the batch variants catch any exception, clear the change tracker
 * and return false. Reads other than GetByIdAsync eager-load Project.
 */
using ZentaTia.PELLERIX.PMIS.Repository;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;
public class TenderBudgetRepository : DBSRepository<Guid, TenderBudget, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<TenderBudget> _dbSet;
    public TenderBudgetRepository(IGBMSPMISContext dbContext) : base(dbContext) 
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<TenderBudget>();
    }

    public override async Task<TenderBudget> CreateAsync(TenderBudget entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<int> DeleteAsync(TenderBudget entity)
    {
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<TenderBudget> UpdateAsync(TenderBudget entity)
    {
        // Update attaches a detached entity and marks it Modified, so every column is written, not
        // only the changed ones.
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<IEnumerable<TenderBudget>> GetAllAsync()
    {
        return await _dbSet
            .Include(Item => Item.Project)
            .ToListAsync();
    }

    public override async Task<TenderBudget> GetByIdAsync(Guid id)
    {
        // The lookup goes by primary key only and does not load Project.
        return await _dbSet.FindAsync(id);
    }

    /// <summary>
    /// For example, with three budgets where saving the second fails, the save throws, this returns
    /// false, and none of the three stays tracked.
    /// </summary>
    public override async Task<bool> CreateBatchAsync(IEnumerable<TenderBudget> entity)
    {
        try
        {
            await _dbSet.AddRangeAsync(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Clearing detaches every entity the context tracks, including changes staged by other
            // code on it.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> UpdateBatchAsync(IEnumerable<TenderBudget> entity)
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

    public override async Task<bool> DeleteBatchAsync(IEnumerable<TenderBudget> entity)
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

    public override async Task<bool> IsExist(Expression<Func<TenderBudget, bool>> predicate)
    {
        // The predicate is translated to SQL, so it may filter on Project fields.
        return await _dbSet
            .Include(Item => Item.Project)
            .AnyAsync(predicate);
    }

    public override async Task<TenderBudget> Read(Expression<Func<TenderBudget, bool>> predicate)
    {
        // The query runs synchronously inside the async method. A null result means no row
        // matched.
        return _dbSet
            .Include(Item => Item.Project)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<TenderBudget>> Reads(Expression<Func<TenderBudget, bool>> predicate)
    {
        // Execution is deferred until the caller enumerates the result.
        return _dbSet
            .Include(Item => Item.Project)
            .Where(predicate);
    }
}
