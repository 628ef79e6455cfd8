using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations;

public partial class BackfillDocumentStatusChanges : Migration
{
  /// <summary>
  /// EF Core creates migrations by reflection, needing a public parameterless constructor.
  /// </summary>
  public BackfillDocumentStatusChanges() { }
}
