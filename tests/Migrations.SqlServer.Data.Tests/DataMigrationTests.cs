namespace Migrations.SqlServer.Data.Tests;

public class DataMigrationTests
{
    [Fact]
    public void FixEggGradeCodeSeedsShortensCodesAndRevertsThem()
    {
        using var db = new StandInDatabase();
        db.Migrate("FixEggGradeCodeSeeds");
        Assert.Equal(new[] { "A|Grade A", "B|Grade B" }, db.Rows("SELECT Code, Name FROM EggGrade ORDER BY Id"));

        db.Migrate("FixCodeUniqueIndexInTerminalType");
        Assert.Equal(new[] { "GRADE_A", "GRADE_B" }, db.Rows("SELECT Code FROM EggGrade ORDER BY Id"));
    }

    [Fact]
    public void BackfillDocumentStatusChangesAddsMissingChangesAndRevertRemovesOnlyThose()
    {
        using var db = new StandInDatabase();
        db.Migrate("BackfillCodeInDriver");
        db.Execute(
            "INSERT INTO Document (DocumentStatusId, ModifiedOn) VALUES (2, '2025-11-01 08:00:00+00:00'), (3, '2025-11-02 09:00:00+00:00');"
            + "INSERT INTO DocumentStatusChange (DocumentId, DocumentStatusId, ChangedOn) VALUES (2, 1, '2025-10-30 07:00:00+00:00')");

        db.Migrate("BackfillDocumentStatusChanges");
        Assert.Equal(
            new[] { "2|1|2025-10-30 07:00:00+00:00", "1|2|2025-11-01 08:00:00+00:00" },
            db.Rows("SELECT DocumentId, DocumentStatusId, ChangedOn FROM DocumentStatusChange ORDER BY Id"));

        db.Migrate("BackfillCodeInDriver");
        Assert.Equal(new[] { "2|1|2025-10-30 07:00:00+00:00" }, db.Rows("SELECT DocumentId, DocumentStatusId, ChangedOn FROM DocumentStatusChange"));
    }

    [Fact]
    public void MakePackingMaterialTransportTerminalScreenInactiveAndActiveAgainOnRevert()
    {
        using var db = new StandInDatabase();
        db.Migrate("MakePackingMaterialTransportTerminalScreenInactive");
        Assert.Equal(new[] { "0" }, db.Rows("SELECT IsActive FROM TerminalScreen WHERE Code = 'packing-material-transport'"));

        db.Migrate("BackfillDocumentStatusChanges");
        Assert.Equal(new[] { "1" }, db.Rows("SELECT IsActive FROM TerminalScreen WHERE Code = 'packing-material-transport'"));
    }

    [Fact]
    public void UpdateEggProductionSystemNamesRenamesByCodeAndRevertsThem()
    {
        using var db = new StandInDatabase();
        db.Migrate();
        Assert.Equal(new[] { "0|Organic", "1|Free range", "2|Barn", "3|Cage" }, db.Rows("SELECT Code, Name FROM EggProductionSystem ORDER BY Code"));

        db.Migrate("MakePackingMaterialTransportTerminalScreenInactive");
        Assert.Equal(new[] { "0|ORGANIC", "1|FREE_RANGE", "2|BARN", "3|CAGE" }, db.Rows("SELECT Code, Name FROM EggProductionSystem ORDER BY Code"));
    }
}
