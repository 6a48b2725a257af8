/*
 * Saves and reads ProjectPermission rows through the shared IGBMSPMISContext. List, existence and
 * predicate reads load each permission's Page and ProjectRole. Writes stage a change on the set
 * and call SaveChangesAsync on the whole context. The batch methods clear the change tracker and
 * return false on any exception, while single-entity methods let it escape.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ProjectPermissionRepository : DBSRepository<Guid, ProjectPermission, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ProjectPermission> _dbSet;

        public ProjectPermissionRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ProjectPermission>();
        }

        public override async Task<ProjectPermission> CreateAsync(ProjectPermission entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(ProjectPermission entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ProjectPermission> UpdateAsync(ProjectPermission entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ProjectPermission>> GetAllAsync()
        {
            // The two separate Include calls load both navigations straight from the permission.
            // Unlike ThenInclude, ProjectRole is not reached through Page.
            return await _dbSet.Include(Item => Item.Page).Include(Item => Item.ProjectRole).ToListAsync();
        }

        public override async Task<ProjectPermission> GetByIdAsync(Guid id)
        {
            // FindAsync checks tracked entities before querying and returns null for an unknown
            // key. It loads neither Page nor ProjectRole.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ProjectPermission> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ProjectPermission> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ProjectPermission> entity)
        {
            try
            {
                // Entities that are not tracked are attached and marked Deleted. An empty sequence
                // leaves only other pending changes to save and still returns true.
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // This drops every tracked entity on the shared context, not just the ones in this
                // batch.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public async override Task<bool> IsExist(Expression<Func<ProjectPermission, bool>> predicate)
        {
            return await _dbSet.Include(Item => Item.Page).Include(Item => Item.ProjectRole).AnyAsync(predicate);
        }

        public async override Task<ProjectPermission> Read(Expression<Func<ProjectPermission, bool>> predicate)
        {
            // The query has no ordering, so which matching row counts as first is not fixed. The
            // call also runs synchronously and gives null when nothing matches.
            return _dbSet.Include(Item => Item.Page).Include(Item => Item.ProjectRole).FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<ProjectPermission>> Reads(Expression<Func<ProjectPermission, bool>> predicate)
        {
            // Execution is deferred until the caller enumerates the query, and it needs the
            // context to still be usable at that point.
            return _dbSet.Include(Item => Item.Page).Include(Item => Item.ProjectRole).Where(predicate);
        }
    }
}
