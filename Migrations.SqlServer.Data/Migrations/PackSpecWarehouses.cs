using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250603120030_PackSpecWarehouses")]
    public partial class PackSpecWarehouses : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This table links a pack spec to a location. The same PackSpec and Location pair can
            // appear more than once, because the key is Id and neither index is unique.
            migrationBuilder.CreateTable(
                name: "PackSpecWarehouse",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    PackSpecId = table.Column<int>(type: "int", nullable: false),
                    LocationId = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecWarehouse", x => x.Id);
                    // Deleting a Location deletes its rows here.
                    table.ForeignKey(
                        name: "FK_PackSpecWarehouse_Location_LocationId",
                        column: x => x.LocationId,
                        principalTable: "Location",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a PackSpec also deletes its rows here, so a row goes when either
                    // side is deleted.
                    table.ForeignKey(
                        name: "FK_PackSpecWarehouse_PackSpec_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpec",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each foreign key column gets its own index, which serves lookups and the cascading
            // deletes from that side.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecWarehouse_LocationId",
                table: "PackSpecWarehouse",
                column: "LocationId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecWarehouse_PackSpecId",
                table: "PackSpecWarehouse",
                column: "PackSpecId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table's keys and indexes go with it, while Location and PackSpec are left
            // unchanged.
            migrationBuilder.DropTable(
                name: "PackSpecWarehouse");
        }
    }
}
