namespace Migrations.SqlServer.Data.Tests;

public class StartTests
{
    [Fact]
    public void StandInAppliesAllMigrationsToNewFileAndListsThem()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, SqlServerStandIn.Program.Main(new[] { path }));
        }
        finally
        {
            Console.SetOut(console);
            // Pooled connections are cleared first so the file can be deleted.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(path);
        }

        // Splitting on newlines and trimming drops carriage returns and blank lines, so only
        // migration names are counted.
        var applied = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        Assert.Equal(13, applied.Length);
        Assert.Equal("20250401000000_InitialCreate", applied[0]);
        Assert.Equal("20251120000002_UpdateEggProductionSystemNames", applied[^1]);
    }

    [Fact]
    public void StartWithoutConnectionStringFailsWithUsage()
    {
        Assert.Equal(1, Program.Main(Array.Empty<string>()));
    }
}
