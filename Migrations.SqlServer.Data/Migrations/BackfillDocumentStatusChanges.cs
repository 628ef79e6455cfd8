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

  /// <inheritdoc />
  protected override void Up(MigrationBuilder migrationBuilder)
  {
    // Every document without a status change gets one with its current status, dated when the
    // document was last modified.
    migrationBuilder.Sql(
      @"INSERT INTO DocumentStatusChange (DocumentId, DocumentStatusId, ChangedOn)
SELECT d.Id, d.DocumentStatusId, d.ModifiedOn
FROM Document d
WHERE NOT EXISTS (SELECT 1 FROM DocumentStatusChange c WHERE c.DocumentId = d.Id);");
  }

  /// <inheritdoc />
  protected override void Down(MigrationBuilder migrationBuilder)
  {
    // Removes a document's only status change where it matches the document's status and
    // ModifiedOn, as Up made it.
    migrationBuilder.Sql(
      @"DELETE FROM DocumentStatusChange
WHERE (SELECT COUNT(*) FROM DocumentStatusChange o WHERE o.DocumentId = DocumentStatusChange.DocumentId) = 1
AND EXISTS (SELECT 1 FROM Document d WHERE d.Id = DocumentStatusChange.DocumentId
  AND d.DocumentStatusId = DocumentStatusChange.DocumentStatusId AND d.ModifiedOn = DocumentStatusChange.ChangedOn);");
  }
}
