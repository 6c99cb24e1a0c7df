/*
 * Unit of work over one ApiDataContext. Repositories such as UserProfiles share that context, and
 * Complete saves their pending changes in one call. Reset discards pending inserts, updates and
 * deletes. The transaction methods use the last transaction begun, so BeginTransaction must run
 * before CommitTransaction or RollbackTransaction.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Threading.Tasks;

using Belranor.AirSuite.Repository.AuthRepositories;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.Repository.Data
{
    public class ApiUnitOfWork : IApiUnitOfWork, IDisposable
    {
        private readonly ApiDataContext _context;
        private DbContextTransaction _transaction;

        public ApiUnitOfWork(ApiDataContext context)
        {
            _context = context;
            UserProfiles = new UserProfileRepository(context);
        }

        public IUserProfileRepository UserProfiles { get; }

        /// <summary>
        /// The result is the number of entries SaveChangesAsync wrote, which is zero when nothing
        /// was pending.
        /// </summary>
        public async Task<int> Complete()
        {
            return await _context.SaveChangesAsync();
        }

        public void Dispose()
        {
            Reset();
        }

        public async Task Reset()
        {
            foreach (var entry in _context.ChangeTracker.Entries())
            {
                switch (entry.State)
                {
                    case EntityState.Added:
                        // Detaching an added entity drops it from tracking, so no insert is sent
                        // for it.
                        entry.State = EntityState.Detached;
                        break;
                    case EntityState.Deleted:
                    case EntityState.Modified:
                        // Deleted and Modified entries both pass through Modified before
                        // Unchanged, so each ends Unchanged and the later save sends no update or
                        // delete for them.
                        entry.State = EntityState.Modified;
                        entry.State = EntityState.Unchanged;
                        break;
                    case EntityState.Unchanged:
                    case EntityState.Detached:
                    default:
                        break;
                }
            }

            await _context.SaveChangesAsync();
        }

        public DbContextTransaction BeginTransaction()
        {
            // Each call replaces the stored transaction, so commit and rollback act only on the
            // most recent one.
            _transaction = _context.Database.BeginTransaction();
            return _transaction;
        }

        public void CommitTransaction()
        {
            _transaction.Commit();
        }

        public void RollbackTransaction()
        {
            _transaction.Rollback();
        }
    }
}
