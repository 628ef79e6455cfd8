#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations {
  /// <inheritdoc />
  [DbContext(typeof(AppDbContext))]
  [Migration("20250530041017_MakeStockMovementTypeNonNullableInPackagingMaterialAllocation")]
  public partial class MakeStockMovementTypeNonNullableInPackagingMaterialAllocation : Migration {
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder) {
      // The column becomes non-nullable with 0 as its default. Every row, including those still
      // null since the previous migration, must end up with a value for the change to succeed.
      migrationBuilder.AlterColumn<int>(
          name: "StockMovementType",
          table: "PackagingMaterialAllocation",
          type: "int",
          nullable: false,
          defaultValue: 0,
          oldClrType: typeof(int),
          oldType: "int",
          oldNullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder) {
      // The column becomes nullable again without a default. Existing values, including any 0
      // given by Up, stay as they are and do not turn back into null.
      migrationBuilder.AlterColumn<int>(
          name: "StockMovementType",
          table: "PackagingMaterialAllocation",
          type: "int",
          nullable: true,
          oldClrType: typeof(int),
          oldType: "int");
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder) {
      modelBuilder.HasAnnotation("Relational:MaxIdentifierLength", 128);

      SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

      modelBuilder.Entity("PackagingMaterialAllocation", b => {
        b.Property<int>("Id")
            .ValueGeneratedOnAdd()
            .HasColumnType("int");

        SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"));

        b.Property<decimal>("Quantity")
            .HasColumnType("decimal(18,2)");

        // The type is int, not int?, to match the non-nullable column Up leaves.
        b.Property<int>("StockMovementType")
            .HasColumnType("int");

        b.HasKey("Id");

        b.ToTable("PackagingMaterialAllocation");
      });
    }
  }
}
