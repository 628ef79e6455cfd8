// Stand-in for SQL Server: does what the real start does, on a SQLite file.
using System;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn <SQLite file> [target migration]");
                return 1;
            }

            Migrations.SqlServer.Data.Program.Migrate(CreateContext(args[0]), args.ElementAtOrDefault(1));
            return 0;
        }

        /// <summary>
        /// Creates the application's context on the SQLite file; the connection that migrations ask
        /// for is then the context's own.
        /// </summary>
        public static AppDbContext CreateContext(string path)
        {
            var connectionString = new SqliteConnectionStringBuilder { DataSource = path }.ToString();
            var options = new DbContextOptionsBuilder<AppDbContext>()
                .UseSqlite(connectionString)
                .ReplaceService<IMigrationsSqlGenerator, StandInMigrationsSqlGenerator>()
                .Options;
            var context = new AppDbContext(options);
            DbProviderFactories.RegisterFactory("Microsoft.EntityFrameworkCore.Sqlite", new MigrationConnectionFactory(context.Database));
            return context;
        }
    }
}
