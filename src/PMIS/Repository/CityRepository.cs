/*
 * Stores and queries City rows keyed by int through the shared IGBMSPMISContext. Each write stages
 * its change on the City set and then saves everything pending in that context. The list and
 * predicate reads eager-load each city's Area, while the lookup by id does not. Batch writes
 * return false instead of throwing, and they clear the context's change tracker on failure.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class CityRepository : DBSRepository<int, City, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<City> _dbSet;

        public CityRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            _dbSet = _dbContext.Set<City>();
        }

        public override async Task<City> CreateAsync(City entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            return entity;

        }

        public override async Task<int> DeleteAsync(City entity)
        {
            _dbSet.Remove(entity);
            // The count includes every row the save writes, including changes other callers left
            // pending in the same context.
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<City> UpdateAsync(City entity)
        {
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<City>> GetAllAsync()
        {
            // Include loads each city's Area in the same query, so callers can read it without
            // another round trip.
            return await _dbSet.Include(Item => Item.Area).ToListAsync();
        }

        public override async Task<City> GetByIdAsync(int id)
        {
            // Unlike the other reads, no Include is applied to Area here; Find returns null when
            // no City has this id.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<City> entity)
        {
            try
            {
                await _dbSet.AddRangeAsync(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Clear detaches every entity the context tracks, not only this batch, so work
                // staged there by other repositories is dropped too.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> UpdateBatchAsync(IEnumerable<City> entity)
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<City> entity)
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

        public override async Task<bool> IsExist(Expression<Func<City, bool>> predicate)
        {
            return await _dbSet.Include(a => a.Area).AnyAsync(predicate);
        }

        public override async Task<City?> Read(Expression<Func<City, bool>> predicate)
        {
            // The query runs before the method returns and gives the first match with its Area, or
            // null.
            return _dbSet.Include(Item => Item.Area).FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<City>?> Reads(Expression<Func<City, bool>> predicate)
        {
            return _dbSet.Include(Item => Item.Area).Where(predicate);
        }
    }
}
