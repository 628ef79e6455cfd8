// Stand-in for SQL Server: hands a migration that asks for a connection of its own the context's
// open SQLite connection and transaction. SQL Server locks rows and tables, so there a second
// connection can write while EF's migration transaction is open; SQLite locks the whole file, so
// here a second connection could not.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;

namespace SqlServerStandIn
{
    public class MigrationConnectionFactory : DbProviderFactory
    {
        private readonly DatabaseFacade database;

        public MigrationConnectionFactory(DatabaseFacade database) => this.database = database;

        public override DbConnection CreateConnection() => new SharedConnection(database);

        private sealed class SharedConnection : DbConnection
        {
            private readonly DatabaseFacade database;

            public SharedConnection(DatabaseFacade database) => this.database = database;

            public override string ConnectionString { get; set; }

            public override string Database => database.GetDbConnection().Database;

            public override string DataSource => database.GetDbConnection().DataSource;

            public override string ServerVersion => database.GetDbConnection().ServerVersion;

            public override ConnectionState State => database.GetDbConnection().State;

            public override void Open() => database.OpenConnection();

            public override void Close() => database.CloseConnection();

            public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();

            protected override DbCommand CreateDbCommand()
            {
                var command = database.GetDbConnection().CreateCommand();
                command.Transaction = database.CurrentTransaction?.GetDbTransaction();
                return command;
            }
        }
    }
}
