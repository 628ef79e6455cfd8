using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250414125947_FixCodeUniqueIndexInTerminalType")]
    public partial class FixCodeUniqueIndexInTerminalType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The new index keeps the old name, so the non-unique one must be dropped first.
            // Creating it first would clash on the name.
            migrationBuilder.DropIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalType");

            // This fails if TerminalType already holds two rows with the same Code.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalType",
                column: "Code",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalType");

            // This restores the non-unique index that InitialCreate made.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalType",
                column: "Code");
        }
    }
}
