using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250530035132_AddStockMovementTypeToPackagingMaterialAllocation")]
    public partial class AddStockMovementTypeToPackagingMaterialAllocation : Migration
    { }
}
