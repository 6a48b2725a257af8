/*
 * Stores and queries FileConstructionPhoto rows through one IGBMSPMISContext, the same instance
 * given to the DBSRepository base. Each write is committed immediately by SaveChangesAsync, and
 * the batch methods stage a whole range before a single save. GetAllAsync, IsExist, Read and Reads
 * eagerly load PhotoInformation and, under it, PhotoComment, while GetByIdAsync loads the entity
 * alone.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class FileConstructionPhotoRepository : DBSRepository<Guid, FileConstructionPhoto, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<FileConstructionPhoto> _dbSet;

        public FileConstructionPhotoRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The set is fetched once and bound to this context, so changes staged on it are
            // written only when this context saves.
            _dbSet = _dbContext.Set<FileConstructionPhoto>();

        }

        public override async Task<FileConstructionPhoto> CreateAsync(FileConstructionPhoto entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<int> DeleteAsync(FileConstructionPhoto entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<FileConstructionPhoto> UpdateAsync(FileConstructionPhoto entity)
        {
            // Update marks the whole reachable graph as tracked: related entities with a key set
            // become Modified, and those without one become Added.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<FileConstructionPhoto>> GetAllAsync()
        {
            return await _dbSet.Include(t => t.PhotoInformation).ThenInclude(t => t.PhotoComment).ToListAsync();
        }

        public override async Task<FileConstructionPhoto> GetByIdAsync(Guid id)
        {
            // FindAsync checks the change tracker before querying and returns null when no row has
            // this key.
            return await _dbSet.FindAsync(id);
        }
        /// <summary>
        /// Returns false instead of throwing on any error, and clears the context's tracked changes.
        /// </summary>
        public override async Task<bool> CreateBatchAsync(IEnumerable<FileConstructionPhoto> entity)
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<FileConstructionPhoto> entity)
        {
            try
            {
                // UpdateRange attaches entities without reading them, so one whose row no longer
                // exists makes the save throw and the method return false.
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<FileConstructionPhoto> entity)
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

        public override async Task<bool> IsExist(Expression<Func<FileConstructionPhoto, bool>> predicate)
        {
            return await _dbSet.Include(t => t.PhotoInformation).ThenInclude(t => t.PhotoComment).AnyAsync(predicate);
        }

        public override async Task<FileConstructionPhoto> Read(Expression<Func<FileConstructionPhoto, bool>> predicate)
        {
            // FirstOrDefaultAsync yields null when nothing matches; with no ordering, any of
            // several matches may be returned.
            return await _dbSet.Include(t => t.PhotoInformation).ThenInclude(t => t.PhotoComment).FirstOrDefaultAsync(predicate);
        }

        public override async Task<IQueryable<FileConstructionPhoto>> Reads(Expression<Func<FileConstructionPhoto, bool>> predicate)
        {
            // Nothing runs here: the query executes when the caller enumerates it, so this context
            // must still be alive then.
            return _dbSet.Include(t => t.PhotoInformation).ThenInclude(t => t.PhotoComment).Where(predicate);
        }
    }

}
