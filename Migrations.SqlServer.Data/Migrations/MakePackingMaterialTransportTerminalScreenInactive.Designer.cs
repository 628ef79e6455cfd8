using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251120000001_MakePackingMaterialTransportTerminalScreenInactive")]
    partial class MakePackingMaterialTransportTerminalScreenInactive
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TerminalScreen",
                keyColumns: new[] { "Code" },
                keyColumnTypes: new[] { "nvarchar(100)" },
                keyValues: new object[] { "packing-material-transport" },
                columns: new[] { "IsActive" },
                columnTypes: new[] { "bit" },
                values: new object[] { false });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "TerminalScreen",
                keyColumns: new[] { "Code" },
                keyColumnTypes: new[] { "nvarchar(100)" },
                keyValues: new object[] { "packing-material-transport" },
                columns: new[] { "IsActive" },
                columnTypes: new[] { "bit" },
                values: new object[] { true });
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
        }
    }
}
