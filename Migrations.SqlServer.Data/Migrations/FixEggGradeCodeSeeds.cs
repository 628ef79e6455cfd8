/*
 * Renames the two seeded egg grade codes from GRADE_A and GRADE_B to A and B, and Down renames
 * them back; rows are matched by Code rather than Id, so each row's Name is left as it was.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class FixEggGradeCodeSeeds
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Key rows pair with value rows by position, so GRADE_A becomes A and GRADE_B becomes
            // B; a code that no row holds updates nothing.
            migrationBuilder.UpdateData(
                table: "EggGrade",
                keyColumns: new[] { "Code" },
                keyColumnTypes: new[] { "nvarchar(20)" },
                keyValues: new object[,] { { "GRADE_A" }, { "GRADE_B" } },
                columns: new[] { "Code" },
                columnTypes: new[] { "nvarchar(20)" },
                values: new object[,] { { "A" }, { "B" } });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "EggGrade",
                keyColumns: new[] { "Code" },
                keyColumnTypes: new[] { "nvarchar(20)" },
                keyValues: new object[,] { { "A" }, { "B" } },
                columns: new[] { "Code" },
                columnTypes: new[] { "nvarchar(20)" },
                values: new object[,] { { "GRADE_A" }, { "GRADE_B" } });
        }
    }
}
