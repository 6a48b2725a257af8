/*
 * Stores and queries FileOnConstruction rows through one IGBMSPMISContext, the instance also
 * handed to the DBSRepository base. Single writes commit right away with SaveChangesAsync, and
 * batch writes stage a whole range and then save once. Reads by predicate and GetAllAsync load
 * each file's Project alongside it; GetByIdAsync does not.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class FileOnConstructionRepository : DBSRepository<Guid, FileOnConstruction, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<FileOnConstruction> _dbSet;

        public FileOnConstructionRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<FileOnConstruction>();

        }

        public override async Task<FileOnConstruction> CreateAsync(FileOnConstruction entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(FileOnConstruction entity)
        {
            _dbSet.Remove(entity);
            // Because the context is shared, this count and this commit include any other changes
            // it was already tracking.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<FileOnConstruction> UpdateAsync(FileOnConstruction entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<FileOnConstruction>> GetAllAsync()
        {
            // Include joins Project into the same query, so each file comes back with Project
            // already set.
            return await _dbSet.Include(t => t.Project).ToListAsync();
        }

        public override async Task<FileOnConstruction> GetByIdAsync(Guid id)
        {
            // Returns null when no row has this key; an entity already tracked with this key is
            // returned without a database round trip.
            return await _dbSet.FindAsync(id);
        }

        /// <summary>
        /// On failure returns false and clears the context's tracked changes, so the next save does
        /// not retry them.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<FileOnConstruction> entity)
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<FileOnConstruction> entity)
        {
            try
            {
                // UpdateRange marks every entity as Modified, so all its columns are written, even
                // ones the caller did not change.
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<FileOnConstruction> entity)
        {
            try
            {
                // Entities not yet tracked are attached and marked Deleted; the DELETE statements
                // are issued only by the save below.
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

        public override async Task<bool> IsExist(Expression<Func<FileOnConstruction, bool>> predicate)
        {
            // The predicate is translated to SQL, so it may use only members and calls the
            // provider can translate; the result is true if any row matches.
            return await _dbSet.Include(t => t.Project).AnyAsync(predicate);
        }

        public override async Task<FileOnConstruction> Read(Expression<Func<FileOnConstruction, bool>> predicate)
        {
            return _dbSet.Include(t => t.Project).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<FileOnConstruction>> Reads(Expression<Func<FileOnConstruction, bool>> predicate)
        {
            return _dbSet.Include(t => t.Project).Where(predicate);
        }
    }
}
