/*
 * Stores and queries GroupAccount rows through the auth context; each read method except
 * GetByIdAsync eagerly loads the linked Group.
 */
using System.Linq.Expressions;
using ZentaTia.PELLERIX.PMIS.Auth;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.Auth.Repository;

public class GroupAccountRepository : DBSRepository<Guid, GroupAccount, IGBMSPMISAuthContext>
{
    /// <summary>
    /// Both fields are set once in the constructor; _dbSet is the context's GroupAccount set.
    /// </summary>
    private readonly IGBMSPMISAuthContext _dbContext;
    private readonly DbSet<GroupAccount> _dbSet;
    
    public GroupAccountRepository(IGBMSPMISAuthContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<GroupAccount>();
    }
    /// <summary>
    /// Saves immediately, so any other changes pending on the shared context are committed in the
    /// same call.
    /// </summary>
    public override async Task<GroupAccount> CreateAsync(GroupAccount entity)
    {
        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
    /// <summary>
    /// Returns the number of rows the save wrote, which is 0 if nothing changed.
    /// </summary>
    public override async Task<int> DeleteAsync(GroupAccount entity)
    {
        _dbSet.Remove(entity);
        return await _dbContext.SaveChangesAsync();
    }
    public override async Task<IEnumerable<GroupAccount>> GetAllAsync()
    {
        return await _dbSet.Include(Item => Item.Group).ToListAsync();
    }
    /// <summary>
    /// FindAsync does not Include Group, so the navigation is filled only if it is already tracked.
    /// </summary>
    public override async Task<GroupAccount?> GetByIdAsync(Guid id)
    {
        return await _dbSet.FindAsync(id);
    }
    /// <summary>
    /// Runs the query with the synchronous FirstOrDefault and returns null when no row matches.
    /// </summary>
    public override async Task<GroupAccount?> Read(Expression<Func<GroupAccount, bool>> predicate)
    {
        return _dbSet.Include(Item => Item.Group).FirstOrDefault(predicate);
    }
    /// <summary>
    /// Returns a deferred query that runs only when enumerated, which requires the context to still
    /// be alive at that point.
    /// </summary>
    public override async Task<IQueryable<GroupAccount>> Reads(Expression<Func<GroupAccount, bool>> predicate)
    {
        return _dbSet.Include(Item => Item.Group).Where(predicate);
    }
    /// <summary>
    /// Update marks every column of the entity as modified, not just the changed ones.
    /// </summary>
    public override async Task<GroupAccount?> UpdateAsync(GroupAccount entity)
    {
        _dbSet.Update(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }
}
