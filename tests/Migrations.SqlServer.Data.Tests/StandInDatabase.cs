using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Migrations.SqlServer.Data.Tests;

/// <summary>
/// A new SQLite file that the tests migrate through the SQL Server stand-in and then read. Tests
/// run one at a time, since the connection that migrations ask for is set for the whole process.
/// </summary>
public sealed class StandInDatabase : IDisposable
{
    private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    public void Migrate(string targetMigration = null)
    {
        using var context = SqlServerStandIn.Program.CreateContext(path);
        context.Database.Migrate(targetMigration);
    }

    public void Execute(string sql)
    {
        using var connection = Open();
        using var command = new SqliteCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    /// <summary>Returns the query's rows, each as its columns' values joined with "|".</summary>
    public List<string> Rows(string sql)
    {
        using var connection = Open();
        using var command = new SqliteCommand(sql, connection);
        using var reader = command.ExecuteReader();
        var rows = new List<string>();
        while (reader.Read())
        {
            rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
        }

        return rows;
    }

    public List<string> Columns(string table) => Rows($"SELECT name FROM pragma_table_info('{table}')");

    public void Dispose()
    {
        SqliteConnection.ClearAllPools();
        File.Delete(path);
    }

    private SqliteConnection Open()
    {
        var connection = new SqliteConnection($"Data Source={path};Foreign Keys=True");
        connection.Open();
        return connection;
    }
}
