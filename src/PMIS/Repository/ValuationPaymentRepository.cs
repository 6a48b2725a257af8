/*
 * Stores and queries ValuationPayment rows through one context shared with the base repository.
 * Reads other than GetByIdAsync load two levels of related data: each payment's ValuationItem and,
 * through it, that item's WorkItem. Single-entity writes save immediately and propagate
 * exceptions. Batch writes run one save per call and map any exception to false after clearing the
 * change tracker.
 */
using ZentaTia.PELLERIX.PMIS.Repository;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository;
public class ValuationPaymentRepository : DBSRepository<Guid, ValuationPayment, IGBMSPMISContext>
{
    private readonly IGBMSPMISContext _dbContext;
    private readonly DbSet<ValuationPayment> _dbSet;
    public ValuationPaymentRepository(IGBMSPMISContext dbContext) : base(dbContext) 
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<ValuationPayment>();
    }

    public override async Task<ValuationPayment> CreateAsync(ValuationPayment entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<int> DeleteAsync(ValuationPayment entity)
    {
        // The returned count is what SaveChangesAsync reports for the whole context, not only this
        // payment.
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }

    public override async Task<ValuationPayment> UpdateAsync(ValuationPayment entity)
    {
        // Update attaches the payment and related entities it reaches, and marks them for writing.
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    public override async Task<IEnumerable<ValuationPayment>> GetAllAsync()
    {
        // ThenInclude follows from each loaded ValuationItem to its WorkItem, so both are filled
        // for every payment returned.
        return await _dbSet
            .Include(t => t.ValuationItem)
            .ThenInclude(t => t.WorkItem)
            .ToListAsync();
    }

    public override async Task<ValuationPayment> GetByIdAsync(Guid id)
    {
        // Found by key only: ValuationItem and WorkItem stay unloaded, and a missing key yields
        // null.
        return await _dbSet.FindAsync(id);
    }

    public override async Task<bool> CreateBatchAsync(IEnumerable<ValuationPayment> entity)
    {
        try
        {
            // For example, adding two payments with a duplicate key makes the save throw, so this
            // returns false, not an exception.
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

    public override async Task<bool> UpdateBatchAsync(IEnumerable<ValuationPayment> entity)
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

    public override async Task<bool> DeleteBatchAsync(IEnumerable<ValuationPayment> entity)
    {
        try
        {
            _dbSet.RemoveRange(entity);
            await _dbContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Clear drops every tracked entity on the shared context, not just these payments.
            _dbContext.ChangeTracker.Clear();
            return false;
        }
    }

    public override async Task<bool> IsExist(Expression<Func<ValuationPayment, bool>> predicate)
    {
        // The includes do not limit the result; the predicate alone decides, and it may reference
        // ValuationItem or WorkItem.
        return await _dbSet
            .Include(t => t.ValuationItem)
            .ThenInclude(t => t.WorkItem)
            .AnyAsync(predicate);
    }

    public override async Task<ValuationPayment> Read(Expression<Func<ValuationPayment, bool>> predicate)
    {
        // FirstOrDefault executes synchronously here and returns null when nothing matches.
        return _dbSet
            .Include(t => t.ValuationItem)
            .ThenInclude(t => t.WorkItem)
            .FirstOrDefault(predicate);
    }

    public override async Task<IQueryable<ValuationPayment>> Reads(Expression<Func<ValuationPayment, bool>> predicate)
    {
        // The query runs only when the caller enumerates it, and the context must still be
        // undisposed then.
        return _dbSet
            .Include(t => t.ValuationItem)
            .ThenInclude(t => t.WorkItem)
            .Where(predicate);
    }
}
