/*
 * Builds the starting schema that the later migrations alter: Up creates thirteen tables, each
 * keyed by an integer identity Id, ties DocumentStatusChange rows to their Document, adds two
 * indexes and seeds the rows that later data migrations find by code or key. Down drops the same
 * tables, with DocumentStatusChange going before the Document table it references. Seeded rows get
 * identity values in insert order, so the first EggGrade row is Id 1, which the data tests rely on
 * when they order by Id.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <summary>
    /// The tables and columns, as earlier migrations made them, that the later migrations here
    /// change.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20250401000000_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Identity "1, 1" means seed 1 and step 1: the first row put into an empty table gets
            // Id 1 and the next gets 2. CustomerId is a plain int with no foreign key, so any
            // value is accepted, as the schema tests' 7 is.
            migrationBuilder.CreateTable(
                name: "CustomerAddress",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    CustomerId = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerAddress", x => x.Id);
                });

            // DocumentStatusId is the document's current status and ModifiedOn is when it was last
            // changed; the data tests expect the later backfill to copy these two values into a
            // change row for a document that has none.
            migrationBuilder.CreateTable(
                name: "Document",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    DocumentStatusId = table.Column<int>(type: "int", nullable: false),
                    ModifiedOn = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Document", x => x.Id);
                });

            // FullName is required but may be empty; the data tests derive each driver's code from
            // it, including for empty and one-letter names.
            migrationBuilder.CreateTable(
                name: "Driver",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    FullName = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Driver", x => x.Id);
                });

            // Code holds at most 20 characters; the GRADE_A and GRADE_B seeds below are shortened
            // by FixEggGradeCodeSeeds, which matches rows on this column.
            migrationBuilder.CreateTable(
                name: "EggGrade",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Code = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: false),
                    Name = table.Column<string>(type: "nvarchar(100)", maxLength: 100, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGrade", x => x.Id);
                });

            // Code is text, not int, so the seeded 0 to 3 are strings; ordering by Code gives
            // numeric order only while every code is one digit, since '10' sorts before '2'.
            migrationBuilder.CreateTable(
                name: "EggProductionSystem",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Code = table.Column<string>(type: "nvarchar(10)", maxLength: 10, nullable: false),
                    Name = table.Column<string>(type: "nvarchar(100)", maxLength: 100, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggProductionSystem", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Location",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Location", x => x.Id);
                });

            // Menus has no identity: Id is a string key that the inserter supplies, capped at 450
            // characters so that the clustered key stays within SQL Server's 900-byte limit. Other
            // text columns are nvarchar(max), and the bit columns read back as 0 or 1.
            migrationBuilder.CreateTable(
                name: "Menus",
                columns: table => new
                {
                    Id = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    CreatedOn = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ModifiedOn = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ShowInMainMenu = table.Column<bool>(type: "bit", nullable: false),
                    MenuCode = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    MenuName = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Remarks = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Seq = table.Column<int>(type: "int", nullable: false),
                    IsActive = table.Column<bool>(type: "bit", nullable: false),
                    SyncId = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CreatedBy = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ModifiedBy = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    IconName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    IsInSidebarMenu = table.Column<bool>(type: "bit", nullable: false),
                    LinkTo = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Menus", x => x.Id);
                });

            // decimal(18,2) keeps two places after the point, so a quantity such as 1.5 is stored
            // exactly.
            migrationBuilder.CreateTable(
                name: "PackagingMaterialAllocation",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Quantity = table.Column<decimal>(type: "decimal(18,2)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackagingMaterialAllocation", x => x.Id);
                });

            // PackSpec and Location hold only Id and Name; the schema tests link PackSpec 1 to
            // Location 1 and expect a link to a Location 2 that does not exist to fail.
            migrationBuilder.CreateTable(
                name: "PackSpec",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpec", x => x.Id);
                });

            // Supplier starts with only Id and Name; the schema tests expect the later non-null
            // flag column to give rows that already exist false.
            migrationBuilder.CreateTable(
                name: "Supplier",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Supplier", x => x.Id);
                });

            // Later migrations find this table's seeded row by Code, and IsActive is the flag that
            // one of them clears and its revert sets again.
            migrationBuilder.CreateTable(
                name: "TerminalScreen",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Code = table.Column<string>(type: "nvarchar(100)", maxLength: 100, nullable: false),
                    Name = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false),
                    IsActive = table.Column<bool>(type: "bit", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalScreen", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "TerminalType",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Code = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: false),
                    Name = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalType", x => x.Id);
                });

            // Created after Document because its foreign key needs the principal table to exist
            // already; creating the two in the other order would fail.
            migrationBuilder.CreateTable(
                name: "DocumentStatusChange",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    DocumentId = table.Column<int>(type: "int", nullable: false),
                    DocumentStatusId = table.Column<int>(type: "int", nullable: false),
                    ChangedOn = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentStatusChange", x => x.Id);
                    // Cascade: deleting a Document deletes its status changes too, so a change row
                    // can't outlive its document.
                    table.ForeignKey(
                        name: "FK_DocumentStatusChange_Document_DocumentId",
                        column: x => x.DocumentId,
                        principalTable: "Document",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes the foreign key column so that finding or cascading a document's changes
            // needs no full scan of the table.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentStatusChange_DocumentId",
                table: "DocumentStatusChange",
                column: "DocumentId");

            // Not unique: two TerminalType rows may share a Code here, which the schema tests rely
            // on after reverting to this migration.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalType",
                column: "Code");

            // Identity fills Id, so these rows get 1 and 2 in order.
            migrationBuilder.InsertData(
                table: "EggGrade",
                columns: new[] { "Code", "Name" },
                columnTypes: new[] { "nvarchar(20)", "nvarchar(100)" },
                values: new object[,]
                {
                    { "GRADE_A", "Grade A" },
                    { "GRADE_B", "Grade B" }
                });

            // The codes are the digits 0 to 3 as text, and the names are upper-case constants that
            // a later migration renames, matched by code, to readable names such as Organic.
            migrationBuilder.InsertData(
                table: "EggProductionSystem",
                columns: new[] { "Code", "Name" },
                columnTypes: new[] { "nvarchar(10)", "nvarchar(100)" },
                values: new object[,]
                {
                    { "0", "ORGANIC" },
                    { "1", "FREE_RANGE" },
                    { "2", "BARN" },
                    { "3", "CAGE" }
                });

            // A single row, so values is a one-dimensional array; it starts active, and a later
            // migration switches it off by Code.
            migrationBuilder.InsertData(
                table: "TerminalScreen",
                columns: new[] { "Code", "Name", "IsActive" },
                columnTypes: new[] { "nvarchar(100)", "nvarchar(200)", "bit" },
                values: new object[] { "packing-material-transport", "Packing Material Transport", true });

            // With no identity on Menus, Id is given as a fixed string by which later migrations
            // and tests find the row; both timestamps carry a zero offset. Columns left out, such
            // as Remarks and SyncId, are nullable and stay null. A later migration rewrites
            // LinkTo, and its revert restores this value.
            migrationBuilder.InsertData(
                table: "Menus",
                columns: new[] { "Id", "CreatedOn", "ModifiedOn", "ShowInMainMenu", "MenuCode", "MenuName", "Seq", "IsActive", "IsInSidebarMenu", "LinkTo" },
                columnTypes: new[] { "nvarchar(450)", "datetimeoffset", "datetimeoffset", "bit", "nvarchar(max)", "nvarchar(max)", "int", "bit", "bit", "nvarchar(max)" },
                values: new object[]
                {
                    "df70c3bf-5094-40cf-9129-638d1738f81c",
                    new DateTimeOffset(new DateTime(2025, 4, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                    new DateTimeOffset(new DateTime(2025, 4, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                    true, "farmer-commissions", "farmer-commissions", 18, true, true, "/master/farmer-commissions"
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also drops its key, indexes and seeded rows, so Down needs no
            // DeleteData or DropIndex.
            migrationBuilder.DropTable(
                name: "CustomerAddress");

            migrationBuilder.DropTable(
                name: "DocumentStatusChange");

            migrationBuilder.DropTable(
                name: "Driver");

            migrationBuilder.DropTable(
                name: "EggGrade");

            migrationBuilder.DropTable(
                name: "EggProductionSystem");

            migrationBuilder.DropTable(
                name: "Location");

            migrationBuilder.DropTable(
                name: "Menus");

            migrationBuilder.DropTable(
                name: "PackagingMaterialAllocation");

            migrationBuilder.DropTable(
                name: "PackSpec");

            migrationBuilder.DropTable(
                name: "Supplier");

            migrationBuilder.DropTable(
                name: "TerminalScreen");

            migrationBuilder.DropTable(
                name: "TerminalType");

            // Dropped last because DocumentStatusChange, dropped earlier, held a foreign key to
            // it, and SQL Server won't drop a table that a foreign key still references.
            migrationBuilder.DropTable(
                name: "Document");
        }
    }
}
