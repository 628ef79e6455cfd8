using System;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data
{
    /// <summary>
    /// Applies the migrations to a SQL Server database, or reverts them down to a target.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Migrations.SqlServer.Data <SQL Server connection string> [target migration]");
                return 1;
            }

            DbProviderFactories.RegisterFactory("Microsoft.EntityFrameworkCore.SqlServer", SqlClientFactory.Instance);
            MigrationConnection.ConnectionString = args[0];
            var options = new DbContextOptionsBuilder<AppDbContext>().UseSqlServer(args[0]).Options;
            Migrate(new AppDbContext(options), args.ElementAtOrDefault(1));
            return 0;
        }

        /// <summary>
        /// Migrates the context's database to the target (the last migration when null) and prints
        /// the migrations that are then applied.
        /// </summary>
        public static void Migrate(AppDbContext context, string targetMigration)
        {
            using (context)
            {
                context.Database.Migrate(targetMigration);
                foreach (var migration in context.Database.GetAppliedMigrations())
                {
                    Console.WriteLine(migration);
                }
            }
        }
    }
}
