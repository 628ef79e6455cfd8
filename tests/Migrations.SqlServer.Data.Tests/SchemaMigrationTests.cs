using Microsoft.Data.Sqlite;

namespace Migrations.SqlServer.Data.Tests;

public class SchemaMigrationTests
{
    [Fact]
    public void FixCodeUniqueIndexInTerminalTypeRejectsDuplicateCodesUntilReverted()
    {
        using var db = new StandInDatabase();
        db.Migrate("FixCodeUniqueIndexInTerminalType");
        db.Execute("INSERT INTO TerminalType (Code, Name) VALUES ('T1', 'One')");
        // The second row with code T1 breaks the unique index and is rejected.
        Assert.Throws<SqliteException>(() => db.Execute("INSERT INTO TerminalType (Code, Name) VALUES ('T1', 'Again')"));

        // After reverting to InitialCreate the index on Code is no longer unique, so the duplicate
        // goes in and T1 counts 2.
        db.Migrate("InitialCreate");
        db.Execute("INSERT INTO TerminalType (Code, Name) VALUES ('T1', 'Again')");
        Assert.Equal(new[] { "2" }, db.Rows("SELECT COUNT(*) FROM TerminalType WHERE Code = 'T1'"));
    }

    [Fact]
    public void AddSuppliesEggsToSupplierDefaultsExistingRowsToFalse()
    {
        using var db = new StandInDatabase();
        db.Migrate("InsertEggsReceiptIntoTerminalScreen");
        // The row exists before the column is added, to show what value existing rows receive.
        db.Execute("INSERT INTO Supplier (Name) VALUES ('Farm')");

        db.Migrate("AddSuppliesEggsToSupplier");
        Assert.Equal(new[] { "0" }, db.Rows("SELECT SuppliesEggs FROM Supplier"));

        db.Migrate("InsertEggsReceiptIntoTerminalScreen");
        Assert.DoesNotContain("SuppliesEggs", db.Columns("Supplier"));
    }

    [Fact]
    public void StockMovementTypeIsAddedNullableThenMadeNonNullableWithNullsAsZero()
    {
        using var db = new StandInDatabase();
        db.Migrate("AddStockMovementTypeToPackagingMaterialAllocation");
        // The NULL row gets Id 1 and the row with 3 gets Id 2.
        db.Execute("INSERT INTO PackagingMaterialAllocation (Quantity, StockMovementType) VALUES (1.5, NULL), (2, 3)");

        db.Migrate("MakeStockMovementTypeNonNullableInPackagingMaterialAllocation");
        // The existing NULL became 0 while 3 was kept, and the column now refuses NULL.
        Assert.Equal(new[] { "1|0", "2|3" }, db.Rows("SELECT Id, StockMovementType FROM PackagingMaterialAllocation ORDER BY Id"));
        Assert.Throws<SqliteException>(() => db.Execute("INSERT INTO PackagingMaterialAllocation (Quantity, StockMovementType) VALUES (1, NULL)"));

        db.Migrate("AddStockMovementTypeToPackagingMaterialAllocation");
        db.Execute("INSERT INTO PackagingMaterialAllocation (Quantity, StockMovementType) VALUES (1, NULL)");
        // After the revert NULL is accepted again; the new row is Id 3 because the earlier rows
        // kept 1 and 2.
        Assert.Equal(new[] { "3|" }, db.Rows("SELECT Id, StockMovementType FROM PackagingMaterialAllocation WHERE StockMovementType IS NULL"));

        db.Migrate("AddSuppliesEggsToSupplier");
        Assert.Equal(new[] { "Id", "Quantity" }, db.Columns("PackagingMaterialAllocation"));
    }

    [Fact]
    public void PackSpecWarehousesLinksPackSpecsToExistingLocations()
    {
        using var db = new StandInDatabase();
        db.Migrate("PackSpecWarehouses");
        db.Execute("INSERT INTO PackSpec (Name) VALUES ('Tray'); INSERT INTO Location (Name) VALUES ('Store')");
        db.Execute("INSERT INTO PackSpecWarehouse (PackSpecId, LocationId) VALUES (1, 1)");
        // Location 2 does not exist, so the foreign key rejects the link.
        Assert.Throws<SqliteException>(() => db.Execute("INSERT INTO PackSpecWarehouse (PackSpecId, LocationId) VALUES (1, 2)"));
        // LIKE 'IX_%' keeps only the two foreign key indexes and leaves out indexes that SQLite
        // names itself.
        Assert.Equal(
            new[] { "IX_PackSpecWarehouse_LocationId", "IX_PackSpecWarehouse_PackSpecId" },
            db.Rows("SELECT name FROM sqlite_master WHERE type = 'index' AND tbl_name = 'PackSpecWarehouse' AND name LIKE 'IX_%' ORDER BY name"));

        db.Migrate("MakeStockMovementTypeNonNullableInPackagingMaterialAllocation");
        Assert.Empty(db.Rows("SELECT name FROM sqlite_master WHERE name = 'PackSpecWarehouse'"));
    }

    [Fact]
    public void CustomerAddressColumnsAreAddedNullableAndDroppedOnRevert()
    {
        // Listed in alphabetical order to match the ORDER BY name query below.
        var added = new[] { "BillingAddress", "BillingAddressEnd", "BillingAddressStart", "ShippingAddress", "ShippingAddressEnd", "ShippingAddressStart" };
        using var db = new StandInDatabase();
        db.Migrate("PackSpecWarehouses");
        db.Execute("INSERT INTO CustomerAddress (CustomerId) VALUES (7)");

        db.Migrate();
        // All six columns are nullable, which lets the row that existed before take them without a
        // value.
        Assert.Equal(added, db.Rows("SELECT name FROM pragma_table_info('CustomerAddress') WHERE \"notnull\" = 0 AND name LIKE '%Address%' ORDER BY name"));
        // The existing row keeps Id 1 and CustomerId 7, with all six address values null.
        Assert.Equal(new[] { "1|7||||||" }, db.Rows("SELECT Id, CustomerId, " + string.Join(", ", added) + " FROM CustomerAddress"));

        db.Migrate("PackSpecWarehouses");
        // The revert drops the six columns but keeps the row and its values.
        Assert.Equal(new[] { "Id", "CustomerId" }, db.Columns("CustomerAddress"));
        Assert.Equal(new[] { "1|7" }, db.Rows("SELECT Id, CustomerId FROM CustomerAddress"));
    }
}
