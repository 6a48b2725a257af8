/*
 * Stores and queries Group rows through the auth context, in the same way as the group-account
 * repository but eagerly loading GroupAccount instead.
 */
using System.Linq.Expressions;
using ZentaTia.PELLERIX.PMIS.Auth;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.Auth.Repository;

public class GroupRepository : DBSRepository<Guid, Group, IGBMSPMISAuthContext>
{
    /// <summary>
    /// Both fields are set in the constructor; _dbSet is the context's Group set.
    /// </summary>
    private readonly IGBMSPMISAuthContext _dbContext;
    private readonly DbSet<Group> _dbSet;
    
    public GroupRepository(IGBMSPMISAuthContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<Group>();
    }
    /// <summary>
    /// Saves at once, committing every change pending on the shared context.
    /// </summary>
    public override async Task<Group> CreateAsync(Group entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    /// <summary>
    /// Returns how many rows the save affected.
    /// </summary>
    public override async Task<int> DeleteAsync(Group entity)
    {
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }
    public override async Task<IEnumerable<Group>> GetAllAsync()
    {
        return await _dbSet.Include(Item => Item.GroupAccount).ToListAsync();
    }
    /// <summary>
    /// Finds by key without an Include, so GroupAccount is loaded only if it is already tracked.
    /// </summary>
    public override async Task<Group?> GetByIdAsync(Guid id)
    {
        return await _dbSet.FindAsync(id);
    }
    /// <summary>
    /// Runs synchronously through FirstOrDefault; null means no match.
    /// </summary>
    public override async Task<Group?> Read(Expression<Func<Group, bool>> predicate)
    {
        return _dbSet.Include(Item => Item.GroupAccount).FirstOrDefault(predicate);
    }
    /// <summary>
    /// The IQueryable is deferred and runs only when the caller enumerates it.
    /// </summary>
    public override async Task<IQueryable<Group>> Reads(Expression<Func<Group, bool>> predicate)
    {
        return _dbSet.Include(Item => Item.GroupAccount).Where(predicate);
    }
    /// <summary>
    /// Marks all columns as modified before saving.
    /// </summary>
    public override async Task<Group?> UpdateAsync(Group entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
}
