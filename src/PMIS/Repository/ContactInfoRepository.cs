/*
 * Stores and retrieves ContactInfo rows through one EF Core context supplied to the constructor.
 * Every write method stages its change and calls SaveChangesAsync in the same call, so nothing is
 * left pending. The three batch methods report failure as false after clearing the change tracker
 * rather than rethrowing. Queries include the related Project, except the key lookup in
 * GetByIdAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;

namespace ZentaTia.PELLERIX.PMIS.Repository
{
    public class ContactInfoRepository : DBSRepository<Guid, ContactInfo, IGBMSPMISContext>
    {
        private readonly IGBMSPMISContext _dbContext;
        private readonly DbSet<ContactInfo> _dbSet;

        public ContactInfoRepository(IGBMSPMISContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
            // The set is resolved once here; all methods use it together with the same context for
            // saving.
            _dbSet = _dbContext.Set<ContactInfo>();
        }
    
    public override async Task<ContactInfo> CreateAsync(ContactInfo entity)
        {
            await _dbSet.AddAsync(entity);
            await _dbContext.SaveChangesAsync();
            // The caller gets back the same instance, now tracked, with any store-generated values
            // written onto it by the save.
            return entity;
        }

        public override async Task<int> DeleteAsync(ContactInfo entity)
        {
            _dbSet.Remove(entity);
            return await _dbContext.SaveChangesAsync();
        }

        public override async Task<ContactInfo> UpdateAsync(ContactInfo entity)
        {
            // Marks the whole entity Modified, so every column is written on save.
            _dbSet.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public override async Task<IEnumerable<ContactInfo>> GetAllAsync()
        {
            // Reads the entire table, each contact with its Project, into memory.
            return await _dbSet.Include(Item => Item.Project)
                
                .ToListAsync();
        }

        public override async Task<ContactInfo> GetByIdAsync(Guid id)
        {
            // Returns null when no contact has this id; Project is not included.
            return await _dbSet.FindAsync(id);
        }

        public override async Task<bool> CreateBatchAsync(IEnumerable<ContactInfo> entity)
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

        public override async Task<bool> UpdateBatchAsync(IEnumerable<ContactInfo> entity)
        {
            try
            {
                // All entities in the range are saved together by one SaveChangesAsync, so a
                // single failure makes the whole call return false.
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

        public override async Task<bool> DeleteBatchAsync(IEnumerable<ContactInfo> entity)
        {
            try
            {
                _dbSet.RemoveRange(entity);
                await _dbContext.SaveChangesAsync();
                return true;
            }
            catch
            {
                // Detaches everything this context tracks so the failed deletions are not retried
                // by a later save.
                _dbContext.ChangeTracker.Clear();
                return false;
            }
        }

        public override async Task<bool> IsExist(Expression<Func<ContactInfo, bool>> predicate)
        {
            // True when at least one contact satisfies the predicate.
            return await _dbSet.Include(a => a.Project)
                .AnyAsync(predicate);
        }

        public override async Task<ContactInfo> Read(Expression<Func<ContactInfo, bool>> predicate)
        {
            // The query runs before the task is returned; null when nothing matches.
            return _dbSet.Include(Item => Item.Project)
                .FirstOrDefault(predicate);
        }

        public override async Task<IQueryable<ContactInfo>> Reads(Expression<Func<ContactInfo, bool>> predicate)
        {
            // The query is deferred until the caller enumerates it, by which time this context
            // must still be usable.
            return _dbSet.Include(Item => Item.Project)
                .Where(predicate);
        }
    }
}
