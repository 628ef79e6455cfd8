/*
 * An EF Core migration that edits rows of the Menus table. Up adds one menu row and rewrites the
 * LinkTo of another existing row. Down undoes both by deleting the added row and setting the old
 * link back. The two operations in each method are independent, so their order within a method
 * does not matter.
 */
#nullable disable
namespace Migrations.SqlServer.Data.Migrations;

using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20250416090754_InsertEggsReceiptIntoTerminalScreen")]
public partial class InsertEggsReceiptIntoTerminalScreen : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Adds one row. The names, store types and values are matched by position, so the three
        // arrays must stay in the same order and be the same length (fifteen entries each). The
        // row has Seq 19 and is shown in the main menu but not the sidebar. Its CreatedOn and
        // ModifiedOn are the same instant, with a zero UTC offset.
        migrationBuilder.InsertData(
            "Menus",
            new[]
            {
                "Id",
                "CreatedOn",
                "ModifiedOn",
                "ShowInMainMenu",
                "MenuCode",
                "MenuName",
                "Remarks",
                "Seq",
                "IsActive",
                "SyncId",
                "CreatedBy",
                "ModifiedBy",
                "IconName",
                "IsInSidebarMenu",
                "LinkTo",
            },
            new[]
            {
                "nvarchar(450)",
                "datetimeoffset",
                "datetimeoffset",
                "bit",
                "nvarchar(max)",
                "nvarchar(max)",
                "nvarchar(max)",
                "int",
                "bit",
                "nvarchar(max)",
                "nvarchar(max)",
                "nvarchar(max)",
                "nvarchar(max)",
                "bit",
                "nvarchar(max)",
            },
            new object[,]
            {
                {
                    "1def88e7-7d29-46dd-916d-9a53ec96427b",
                    new DateTimeOffset(
                        new DateTime(2025, 4, 16, 10, 9, 32, 657, DateTimeKind.Unspecified).AddTicks(4990),
                        new TimeSpan(0, 0, 0, 0, 0)
                    ),
                    new DateTimeOffset(
                        new DateTime(2025, 4, 16, 10, 9, 32, 657, DateTimeKind.Unspecified).AddTicks(4990),
                        new TimeSpan(0, 0, 0, 0, 0)
                    ),
                    true,
                    "eggs-receipt-dashboard",
                    "eggs-receipt-dashboard",
                    "Created from edit grn entry terminal screen page",
                    19,
                    true,
                    "5559fdc6d7b94f6aa943c15050beef46",
                    "USR001",
                    "USR001",
                    "cleaning_services",
                    false,
                    "/transactions/eggs-receipt/dashboard",
                },
            }
        );

        // Finds the row by its Id and changes only its LinkTo, to a route with an added bill
        // segment. Other columns of that row are left as they are.
        migrationBuilder.UpdateData(
            "Menus",
            keyColumns: new[] { "Id" },
            keyColumnTypes: new[] { "nvarchar(450)" },
            keyValues: new object[] { "df70c3bf-5094-40cf-9129-638d1738f81c" },
            columns: new[] { "LinkTo" },
            columnTypes: new[] { "nvarchar(max)" },
            values: new object[] { "/master/bill/farmer-commissions" }
        );
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Removes the row added in Up by using the same Id. If the two Ids ever differ, rolling
        // back leaves the inserted menu behind.
        migrationBuilder.DeleteData(
            "Menus",
            keyColumn: "Id",
            keyColumnType: "nvarchar(450)",
            keyValue: "1def88e7-7d29-46dd-916d-9a53ec96427b"
        );

        // Puts the route back without the bill segment, which is the value Down treats as the link
        // before Up ran.
        migrationBuilder.UpdateData(
            "Menus",
            keyColumns: new[] { "Id" },
            keyColumnTypes: new[] { "nvarchar(450)" },
            keyValues: new object[] { "df70c3bf-5094-40cf-9129-638d1738f81c" },
            columns: new[] { "LinkTo" },
            columnTypes: new[] { "nvarchar(max)" },
            values: new object[] { "/master/farmer-commissions" }
        );
    }
}
