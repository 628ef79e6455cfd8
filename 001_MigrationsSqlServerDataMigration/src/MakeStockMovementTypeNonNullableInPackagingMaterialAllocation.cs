#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations {
  /// <inheritdoc />
  [DbContext(typeof(AppDbContext))]
  [Migration("20250530041017_MakeStockMovementTypeNonNullableInPackagingMaterialAllocation")]
  public partial class MakeStockMovementTypeNonNullableInPackagingMaterialAllocation : Migration {
  }
}
