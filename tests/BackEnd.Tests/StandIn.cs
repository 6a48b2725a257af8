using System.Linq.Expressions;
using BackEnd.Stubs;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace BackEnd.Tests
{
    /// <summary>
    /// One database on the SQL Server stand-in per test, with a context of type TContext built on it
    /// as a caller builds one; Db is the test's own context for rows that a repository call needs.
    /// </summary>
    public abstract class StandIn<TContext> : IDisposable where TContext : DbContext
    {
        private readonly SqliteConnection _connection = SqlServerStandIn.Open();
        protected readonly TContext Db;

        protected StandIn()
        {
            Db = NewContext();
            Db.Database.EnsureCreated();
        }

        public void Dispose() => _connection.Dispose();

        protected TContext NewContext() =>
            (TContext)Activator.CreateInstance(typeof(TContext), SqlServerStandIn.Options<TContext>(_connection))!;

        protected T Add<T>(T row) where T : class
        {
            Db.Add(row);
            Db.SaveChanges();
            return row;
        }

        /// <summary>
        /// Runs a repository's whole surface as a caller does, on the repository's own type:
        /// CreateAsync of make(), then children adds the rows under it; GetByIdAsync, Read, Reads,
        /// GetAllAsync and IsExist each from a fresh context, where loaded checks the navigations
        /// that the read loads; UpdateAsync of the row read; the three batch calls and DeleteAsync;
        /// then a failing call of each batch, after which the repository still saves.
        /// </summary>
        protected async Task Surface<TEntity>(Func<TContext, object> repositoryOf, Func<TEntity> make,
            Action<TEntity> loaded, Action<TEntity>? children = null, bool getAllLoads = true) where TEntity : class
        {
            dynamic Fresh() => repositoryOf(NewContext());
            var repository = Fresh();
            TEntity row = await repository.CreateAsync(make());
            var (match, id) = KeyOf(row);
            children?.Invoke(row);
            Db.SaveChanges();

            Assert.NotNull(await Fresh().GetByIdAsync((dynamic)id));
            loaded(await Fresh().Read(match));
            loaded(Assert.Single((IQueryable<TEntity>)await Fresh().Reads(match)));
            var all = Assert.Single(((IEnumerable<TEntity>)await Fresh().GetAllAsync()).AsQueryable().Where(match));
            if (getAllLoads) loaded(all);
            var reader = Fresh();
            Assert.True(await reader.IsExist(match));
            TEntity read = await reader.Read(match);
            Assert.Same(read, await reader.UpdateAsync(read));

            var more = new List<TEntity> { make(), make() };
            Assert.True(await repository.CreateBatchAsync(more));
            Assert.True(await repository.UpdateBatchAsync(more));
            Assert.Equal(1, await repository.DeleteAsync(more[0]));
            Assert.True(await repository.DeleteBatchAsync(more.Skip(1)));
            Assert.False(await Fresh().IsExist(KeyOf(more[1]).Match));

            // Each failed batch leaves nothing behind for the next save on the same context.
            foreach (var failing in new Func<Task<bool>>[] { () => repository.UpdateBatchAsync(more.Skip(1)), () => repository.DeleteBatchAsync(more.Skip(1)), () => repository.CreateBatchAsync(new[] { row }) })
            {
                Assert.False(await failing());
                Assert.True(await repository.CreateBatchAsync(new[] { make() }));
            }
        }

        /// <summary>
        /// The row's key, which the save must have set, and a predicate that matches it.
        /// </summary>
        private (Expression<Func<TEntity, bool>> Match, object Id) KeyOf<TEntity>(TEntity row) where TEntity : class
        {
            var key = Db.Model.FindEntityType(typeof(TEntity))!.FindPrimaryKey()!.Properties.Single();
            var id = key.PropertyInfo!.GetValue(row)!;
            Assert.NotEqual(Activator.CreateInstance(key.ClrType), id);
            var e = Expression.Parameter(typeof(TEntity));
            return (Expression.Lambda<Func<TEntity, bool>>(Expression.Equal(Expression.Property(e, key.Name), Expression.Constant(id)), e), id);
        }
    }
}
