namespace Migrations.SqlServer.Data.Tests;

public class DataMigrationTests
{
    [Fact]
    public void FixEggGradeCodeSeedsShortensCodesAndRevertsThem()
    {
        using var db = new StandInDatabase();
        db.Migrate("FixEggGradeCodeSeeds");
        Assert.Equal(new[] { "A|Grade A", "B|Grade B" }, db.Rows("SELECT Code, Name FROM EggGrade ORDER BY Id"));

        // Migrating to the migration just before FixEggGradeCodeSeeds runs its Down, which
        // restores the long codes.
        db.Migrate("FixCodeUniqueIndexInTerminalType");
        Assert.Equal(new[] { "GRADE_A", "GRADE_B" }, db.Rows("SELECT Code FROM EggGrade ORDER BY Id"));
    }

    [Fact]
    public void InsertEggsReceiptIntoTerminalScreenAddsMenuAndRevertRemovesOnlyIt()
    {
        using var db = new StandInDatabase();
        db.Migrate("InsertEggsReceiptIntoTerminalScreen");
        Assert.Equal(
            new[] { "eggs-receipt-dashboard|eggs-receipt-dashboard|Created from edit grn entry terminal screen page|19|1|1|0|5559fdc6d7b94f6aa943c15050beef46|USR001|USR001|cleaning_services|/transactions/eggs-receipt/dashboard" },
            db.Rows("SELECT MenuCode, MenuName, Remarks, Seq, IsActive, ShowInMainMenu, IsInSidebarMenu, SyncId, CreatedBy, ModifiedBy, IconName, LinkTo FROM Menus WHERE Id = '1def88e7-7d29-46dd-916d-9a53ec96427b'"));
        // The seeded stamp carries ticks below a millisecond, so the expected value adds them to
        // the millisecond constructor; both CreatedOn and ModifiedOn must equal it and keep a zero
        // offset.
        var expected = new DateTimeOffset(new DateTime(2025, 4, 16, 10, 9, 32, 657).AddTicks(4990), TimeSpan.Zero);
        foreach (var stamp in db.Rows("SELECT CreatedOn || '|' || ModifiedOn FROM Menus WHERE Id = '1def88e7-7d29-46dd-916d-9a53ec96427b'").Single().Split('|'))
        {
            var parsed = DateTimeOffset.Parse(stamp);
            Assert.Equal(expected, parsed);
            Assert.Equal(TimeSpan.Zero, parsed.Offset);
        }

        // The migration also rewrites the link of the menu row that InitialCreate seeded.
        Assert.Equal(new[] { "/master/bill/farmer-commissions" }, db.Rows("SELECT LinkTo FROM Menus WHERE Id = 'df70c3bf-5094-40cf-9129-638d1738f81c'"));

        db.Migrate("FixEggGradeCodeSeeds");
        // After the revert only the seeded row is left, holding its original link again.
        Assert.Equal(new[] { "df70c3bf-5094-40cf-9129-638d1738f81c|/master/farmer-commissions" }, db.Rows("SELECT Id, LinkTo FROM Menus"));
    }

    [Fact]
    public void BackfillCodeInDriverGivesExistingDriversCodesAndRevertDropsTheColumn()
    {
        using var db = new StandInDatabase();
        db.Migrate("MigrateCustomerAddressFieldsToCustomerAddressTable");
        // The names include three identical ones, a one-letter name and an empty one, to exercise
        // how codes are made and kept apart.
        db.Execute("INSERT INTO Driver (FullName) VALUES ('Ann Lee'), ('Anna Smith'), ('A'), (''), ('Mary-Ann Lee'), ('Ann Lee'), ('Ann Lee')");

        db.Migrate();
        // Codes are the first two letters in lower case, padded with x when the name is short, so
        // a one-letter name gives ax and an empty one gives xx; a name whose two-letter code is
        // already taken gets a longer code, so the repeated names end up with distinct codes.
        Assert.Equal(new[] { "an", "an21c2", "ax", "xx", "ma", "an9db6", "an4dc1" }, db.Rows("SELECT Code FROM Driver ORDER BY Id"));

        db.Migrate("MigrateCustomerAddressFieldsToCustomerAddressTable");
        // The revert drops the Code column, leaving Driver as InitialCreate made it.
        Assert.Equal(new[] { "Id", "FullName" }, db.Columns("Driver"));
    }

    [Fact]
    public void BackfillDocumentStatusChangesAddsMissingChangesAndRevertRemovesOnlyThose()
    {
        using var db = new StandInDatabase();
        db.Migrate("BackfillCodeInDriver");
        // Document 1 has no change row; document 2 has one whose status differs from its current
        // status.
        db.Execute(
            "INSERT INTO Document (DocumentStatusId, ModifiedOn) VALUES (2, '2025-11-01 08:00:00+00:00'), (3, '2025-11-02 09:00:00+00:00');"
            + "INSERT INTO DocumentStatusChange (DocumentId, DocumentStatusId, ChangedOn) VALUES (2, 1, '2025-10-30 07:00:00+00:00')");

        db.Migrate("BackfillDocumentStatusChanges");
        // Only document 1 gains a change, built from its current status and ModifiedOn; document 2
        // already has a change, so it gets none, even though its status moved on.
        Assert.Equal(
            new[] { "2|1|2025-10-30 07:00:00+00:00", "1|2|2025-11-01 08:00:00+00:00" },
            db.Rows("SELECT DocumentId, DocumentStatusId, ChangedOn FROM DocumentStatusChange ORDER BY Id"));

        db.Migrate("BackfillCodeInDriver");
        // The revert removes the backfilled row and keeps the change that existed before.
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
        // With no target, Migrate goes to the last migration; names are renamed by code, and
        // ordering by Code works because each code is one digit.
        db.Migrate();
        Assert.Equal(new[] { "0|Organic", "1|Free range", "2|Barn", "3|Cage" }, db.Rows("SELECT Code, Name FROM EggProductionSystem ORDER BY Code"));

        db.Migrate("MakePackingMaterialTransportTerminalScreenInactive");
        Assert.Equal(new[] { "0|ORGANIC", "1|FREE_RANGE", "2|BARN", "3|CAGE" }, db.Rows("SELECT Code, Name FROM EggProductionSystem ORDER BY Code"));
    }
}
