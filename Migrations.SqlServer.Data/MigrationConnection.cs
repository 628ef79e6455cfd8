using System.Data.Common;

namespace Migrations.SqlServer.Data
{
    /// <summary>
    /// Gives migrations that read and write data themselves a connection of their own to the
    /// database being migrated.
    /// </summary>
    public static class MigrationConnection
    {
        /// <summary>
        /// The connection string that the start was given.
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// Returns a new, closed connection to the database being migrated, made by the ADO.NET
        /// factory registered under the active provider's name.
        /// </summary>
        public static DbConnection AsSqlConnection(this string activeProvider)
        {
            var connection = DbProviderFactories.GetFactory(activeProvider).CreateConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }
    }
}
