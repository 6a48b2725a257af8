/*
 * Saves and reads PrivateProgress rows through the shared IGBMSPMISContext. List, existence and
 * predicate reads load each record's File. Each write stages a change on the PrivateProgress set
 * and then calls SaveChangesAsync on the whole context. Batch writes catch failures and report
 * false, while single-entity writes throw.
 */
using ZentaTia.PELLERIX.PMIS;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class PrivateProgressRepository : DBSRepository<Guid, PrivateProgress, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<PrivateProgress> _dbSet;

        public PrivateProgressRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<PrivateProgress>();
        }

        public override async Task<PrivateProgress> CreateAsync(PrivateProgress entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // The same instance is returned after saving, so any values filled in during the save
            // can be read from it.
            return entity;
        }

        public override async Task<int> DeleteAsync(PrivateProgress entity)
        {
            // If the instance is not tracked, Remove attaches it first, so only its key has to
            // match a stored row. When no row matches, SaveChangesAsync throws, and that exception
            // is not caught here.
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<PrivateProgress> UpdateAsync(PrivateProgress entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<PrivateProgress>> GetAllAsync()
        {
            return await _dbSet.Include(Item => Item.File).ToListAsync();
        }

        public override async Task<PrivateProgress> GetByIdAsync(Guid id)
        {
            // A tracked instance is returned without a query, and a missing key gives null. File
            // is not included on this path.
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// On failure the method returns false and clears the context's tracked changes, so a later
        /// save on the same context does not try them again.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<PrivateProgress> entity)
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<PrivateProgress> entity)
        {
            try
            {
                // All entities are marked Modified and written in one SaveChangesAsync call, so a
                // single failing row makes the call throw and the method return false.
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<PrivateProgress> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public async override Task<bool> IsExist(Expression<Func<PrivateProgress, bool>> predicate)
        {
            // The predicate becomes a database existence check, and the File include does not
            // change the true or false result.
            return await _dbSet.Include(Item => Item.File).AnyAsync(predicate);
        }

        public async override Task<PrivateProgress> Read(Expression<Func<PrivateProgress, bool>> predicate)
        {
            // This runs synchronously despite the async signature and returns the first match or
            // null.
            return _dbSet.Include(Item => Item.File).FirstOrDefault(predicate);
        }

        public async override Task<IQueryable<PrivateProgress>> Reads(Expression<Func<PrivateProgress, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.File).Where(predicate);
        }
    }
}
