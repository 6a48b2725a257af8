/*
 * Stores, changes and queries Project rows through Entity Framework Core, using the shared context
 * given to the base class. Each write method stages its change on the Project set and then calls
 * SaveChangesAsync, so every call commits at once. The batch variants catch any failure and report
 * it as false. Every read except the key lookup eager-loads the role-to-permission chain and the
 * six file navigations, so callers get a project with those related items filled in.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ProjectRepository : DBSRepository<System.Guid, Project, IGBMSPMISContext>
    {
        /// <summary>
        /// Both fields come from the one context passed to the base class, so every method here
        /// saves through that context and its shared change tracker.
        /// </summary>
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<Project> _dbSet;

        public ProjectRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<Project>();
        }

        public override async Task<Project> CreateAsync(Project entity)
        {
            // The same instance is returned after the save, so values the database generates for
            // it on insert show up on the caller's object.
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(Project entity)
        {
            _dbSet.Remove(entity);
            // The count is whatever SaveChangesAsync reports, so it covers every pending change on
            // the shared context and not only this project's row.
            return await _dbContext.SaveChangesAsync();

        }

        public override async Task<Project> UpdateAsync(Project entity)
        {

            // Update starts tracking the project and every entity reachable from it, so related
            // items hanging off it are also written by the save below.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();

            return entity;
        }

        public override async Task<IEnumerable<Project>> GetAllAsync()
        {
            // Materialises the whole table with all included navigations, so memory and query cost
            // grow with every project and its attached files.
            return await
                    _dbSet
                    .Include(Item => Item.ProjectRole)
                        .ThenInclude(a => a.ProjectPermission)
                    .Include(Item => Item.FileFullCycle)
                    .Include(Item => Item.FileBasicDesign)
                    .Include(Item => Item.FileDetailDesign)
                    .Include(Item => Item.FilePreConstruction)
                    .Include(Item => Item.FileOnConstruction)
                    .Include(Item => Item.FileFinishedConstruction)
                    .ToListAsync();
        }

        public override async Task<Project> GetByIdAsync(System.Guid id)
        {
            // FindAsync returns an already tracked instance without a query if one exists,
            // otherwise looks the key up in the database. Nothing is included, so navigations stay
            // empty unless already loaded, and null means no match.
            return await _dbSet.FindAsync(id);
        }


        /// <summary>
        /// Any exception is reported only as false, and the context's tracked changes are then
        /// cleared.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<Project> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clear detaches every tracked entity, including ones from earlier calls on this
                // context, so callers must reload anything they still intend to save.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        /// <summary>
        /// A failed save clears the context's tracked changes, so a later save on this context does
        /// not retry them.
        /// </summary>
        public override async Task<bool> UpdateBatchAsync(IEnumerable<Project> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<Project> entity)
        {
            try
            {
                // Removing detached projects attaches them first, so only their key values need to
                // be set for the delete to reach the right rows.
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

        public override async Task<bool> IsExist(System.Linq.Expressions.Expression<Func<Project, bool>> predicate)
        {
            // Yields true when at least one project satisfies the predicate, which is translated
            // to SQL and may only use members EF Core can translate.
            return await
                        _dbSet
                        .Include(Item => Item.ProjectRole)
                            .ThenInclude(a => a.ProjectPermission)
                        .Include(Item => Item.FileFullCycle)
                        .Include(Item => Item.FileBasicDesign)
                        .Include(Item => Item.FileDetailDesign)
                        .Include(Item => Item.FilePreConstruction)
                        .Include(Item => Item.FileOnConstruction)
                        .Include(Item => Item.FileFinishedConstruction)
                        .AnyAsync(predicate);
        }

        public override async Task<Project> Read(System.Linq.Expressions.Expression<Func<Project, bool>> predicate)
        {
            // FirstOrDefault runs synchronously here and returns null when nothing matches. With
            // several matches the one returned depends on database order, since no ordering is
            // applied.
            return
                    _dbSet
                    .Include(Item => Item.ProjectRole)
                        .ThenInclude(a => a.ProjectPermission)
                    .Include(Item => Item.FileFullCycle)
                    .Include(Item => Item.FileBasicDesign)
                    .Include(Item => Item.FileDetailDesign)
                    .Include(Item => Item.FilePreConstruction)
                    .Include(Item => Item.FileOnConstruction)
                    .Include(Item => Item.FileFinishedConstruction)
                    .FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<Project>> Reads(System.Linq.Expressions.Expression<Func<Project, bool>> predicate)
        {
            // The query is returned unexecuted and runs only when the caller enumerates it, so the
            // context must still be alive then. Callers can chain further filters before it
            // reaches the database.
            return
                    _dbSet
                    .Include(Item => Item.ProjectRole)
                        .ThenInclude(a => a.ProjectPermission)
                    .Include(Item => Item.FileFullCycle)
                    .Include(Item => Item.FileBasicDesign)
                    .Include(Item => Item.FileDetailDesign)
                    .Include(Item => Item.FilePreConstruction)
                    .Include(Item => Item.FileOnConstruction)
                    .Include(Item => Item.FileFinishedConstruction)
                    .Where(predicate);
        }
    }
}
