/*
 * Adds six nullable nvarchar(max) string columns to the CustomerAddress table when applied, and
 * drops the same six when rolled back. Up and Down are exact mirrors, so applying then reverting
 * returns the table to its prior shape. Up changes only the schema and copies no values, so
 * existing rows hold null in every new column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251002113153_MigrateCustomerAddressFieldsToCustomerAddressTable")]
    public partial class MigrateCustomerAddressFieldsToCustomerAddressTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because each column is nullable and has no default, SQL Server can add it to a table
            // that already has rows; those rows read null until something writes them.
            migrationBuilder.AddColumn<string>(
                name: "BillingAddress",
                table: "CustomerAddress",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "BillingAddressEnd",
                table: "CustomerAddress",
                type: "nvarchar(max)",
                nullable: true);

            // The six additions don't depend on each other, so their order here carries no
            // meaning.
            migrationBuilder.AddColumn<string>(
                name: "BillingAddressStart",
                table: "CustomerAddress",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ShippingAddress",
                table: "CustomerAddress",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ShippingAddressEnd",
                table: "CustomerAddress",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ShippingAddressStart",
                table: "CustomerAddress",
                type: "nvarchar(max)",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a column discards whatever values it holds, so reverting loses any data
            // written to these six columns since Up ran.
            migrationBuilder.DropColumn(
                name: "BillingAddress",
                table: "CustomerAddress");

            migrationBuilder.DropColumn(
                name: "BillingAddressEnd",
                table: "CustomerAddress");

            migrationBuilder.DropColumn(
                name: "BillingAddressStart",
                table: "CustomerAddress");

            migrationBuilder.DropColumn(
                name: "ShippingAddress",
                table: "CustomerAddress");

            migrationBuilder.DropColumn(
                name: "ShippingAddressEnd",
                table: "CustomerAddress");

            // After this last drop, the table has none of the columns that Up added.
            migrationBuilder.DropColumn(
                name: "ShippingAddressStart",
                table: "CustomerAddress");
        }
    }
}
