// Stand-in for SQL Server, which can't run here: SQLite on an in-memory connection with foreign
// keys on, where newid() and getdate(), which the mapping's defaults call, are registered as SQL
// functions. The tests and the example build their DbContextOptions here.
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace BackEnd.Stubs
{
    public static class SqlServerStandIn
    {
        /// <summary>
        /// Opens a new empty database; it lives as long as the connection stays open.
        /// </summary>
        public static SqliteConnection Open()
        {
            var connection = new SqliteConnection("Data Source=:memory:;Foreign Keys=True");
            connection.Open();
            connection.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
            connection.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF"));
            return connection;
        }

        public static DbContextOptions<TContext> Options<TContext>(SqliteConnection connection)
            where TContext : DbContext
            => new DbContextOptionsBuilder<TContext>().UseSqlite(connection).Options;
    }
}
