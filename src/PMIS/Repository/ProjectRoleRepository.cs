/*
 * Stores, changes and queries ProjectRole rows through Entity Framework Core on the shared
 * context. Each write call stages its change and commits it at once with SaveChangesAsync. Batch
 * writes turn any failure into false after clearing the change tracker. Every read except the key
 * lookup eager-loads each role's permissions with their pages, its role users and its owning
 * project.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ProjectRoleRepository : DBSRepository<System.Guid, ProjectRole, IGBMSPMISContext>
    {
        /// <summary>
        /// Both fields refer to the context handed to the base class, so saves here also commit
        /// changes other repositories left pending on it.
        /// </summary>
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ProjectRole> _dbSet;

        public ProjectRoleRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<ProjectRole>();
        }

        public override async Task<ProjectRole> CreateAsync(ProjectRole entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // The returned object is the one passed in, now tracked by the context.
            return entity;
        }

        public override async Task<int> DeleteAsync(ProjectRole entity)
        {
            _dbSet.Remove(entity);
            // The result counts every row written by this save, including any other pending
            // changes on the context.
            return await _dbContext.SaveChangesAsync();

        }

        public override async Task<ProjectRole> UpdateAsync(ProjectRole entity)
        {

            // Update marks the role and its reachable graph for saving, so attached permissions or
            // users are written as well.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();

            return entity;
        }

        public override async Task<IEnumerable<ProjectRole>> GetAllAsync()
        {
            // Loads every role with permissions and their pages, role users and project in one
            // pass.
            return await
                    _dbSet
                    .Include(Item => Item.ProjectPermission)
                        .ThenInclude(a => a.Page)
                    .Include(Item => Item.ProjectRoleUser)
                    .Include(Item => Item.Project)
                    .ToListAsync();
        }

        public override async Task<ProjectRole> GetByIdAsync(System.Guid id)
        {
            // Looks in the change tracker before the database, loads no navigations, and returns
            // null for an unknown key.
            return await _dbSet.FindAsync(id);
        }


        /// <summary>
        /// Failures show only as false, and clear the context's tracked changes.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<ProjectRole> entity)
        {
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ProjectRole> entity)
        {
            try
            {
                _dbSet.UpdateRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // After a failed save the tracker is emptied, so entities loaded earlier on this
                // context are no longer tracked.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ProjectRole> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // A false result leaves nothing from the batch tracked for a later retry on this
                // context.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<ProjectRole, bool>> predicate)
        {
            // True as soon as one role satisfies the predicate.
            return await
                    _dbSet
                    .Include(Item => Item.ProjectPermission)
                        .ThenInclude(a => a.Page)
                    .Include(Item => Item.ProjectRoleUser)
                    .Include(Item => Item.Project).AnyAsync(predicate);
        }

        public override async Task<ProjectRole> Read(System.Linq.Expressions.Expression<Func<ProjectRole, bool>> predicate)
        {
            // Executed synchronously, giving the first matching role or null when none match.
            return
                    _dbSet
                    .Include(Item => Item.ProjectPermission)
                        .ThenInclude(a => a.Page)
                    .Include(Item => Item.ProjectRoleUser)
                    .Include(Item => Item.Project).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ProjectRole>> Reads(System.Linq.Expressions.Expression<Func<ProjectRole, bool>> predicate)
        {
            // Deferred: the filter runs in the database only when the caller enumerates the
            // result.
            return
                    _dbSet
                    .Include(Item => Item.ProjectPermission)
                        .ThenInclude(a => a.Page)
                    .Include(Item => Item.ProjectRoleUser)
                    .Include(Item => Item.Project).Where(predicate);
        }
    }
}
