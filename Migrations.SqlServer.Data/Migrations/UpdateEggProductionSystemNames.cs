using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class UpdateEggProductionSystemNames : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows are matched on the text Code and paired by position: "0" becomes Organic, "1"
            // becomes Free range, and so on. Only Name changes.
            migrationBuilder.UpdateData(
                table: "EggProductionSystem",
                keyColumns: new[] { "Code" },
                keyColumnTypes: new[] { "nvarchar(10)" },
                keyValues: new object[,] { { "0" }, { "1" }, { "2" }, { "3" } },
                columns: new[] { "Name" },
                columnTypes: new[] { "nvarchar(100)" },
                values: new object[,] { { "Organic" }, { "Free range" }, { "Barn" }, { "Cage" } });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This restores the upper-case names that InitialCreate seeded, matched by the same
            // codes.
            migrationBuilder.UpdateData(
                table: "EggProductionSystem",
                keyColumns: new[] { "Code" },
                keyColumnTypes: new[] { "nvarchar(10)" },
                keyValues: new object[,] { { "0" }, { "1" }, { "2" }, { "3" } },
                columns: new[] { "Name" },
                columnTypes: new[] { "nvarchar(100)" },
                values: new object[,] { { "ORGANIC" }, { "FREE_RANGE" }, { "BARN" }, { "CAGE" } });
        }
    }
}
