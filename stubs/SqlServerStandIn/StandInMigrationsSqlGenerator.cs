// Stand-in for SQL Server: lets SQLite run migrations written for SQL Server.
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Update;

namespace SqlServerStandIn
{
    /// <summary>
    /// Takes SQL Server's nvarchar(max) as nvarchar, makes an identity column an INTEGER
    /// AUTOINCREMENT key, and drops a column with SQLite's own ALTER TABLE … DROP COLUMN, which
    /// needs no target model.
    /// </summary>
    public class StandInMigrationsSqlGenerator : SqliteMigrationsSqlGenerator
    {
        public StandInMigrationsSqlGenerator(
            MigrationsSqlGeneratorDependencies dependencies,
            IRelationalAnnotationProvider migrationsAnnotations)
            : base(dependencies, migrationsAnnotations)
        {
        }

        public override IReadOnlyList<MigrationCommand> Generate(
            IReadOnlyList<MigrationOperation> operations,
            IModel model = null,
            MigrationsSqlGenerationOptions options = MigrationsSqlGenerationOptions.Default)
            => base.Generate(operations.Select(Translate).ToList(), model, options);

        protected override void ColumnDefinition(
            string schema,
            string table,
            string name,
            ColumnOperation operation,
            IModel model,
            MigrationCommandListBuilder builder)
        {
            // SQL Server takes nvarchar(max) as unbounded Unicode text; this stub writes plain
            // nvarchar, since SQLite accepts only numbers inside a type's parentheses.
            if (operation.ColumnType == "nvarchar(max)")
            {
                operation.ColumnType = "nvarchar";
            }
            else if (operation["Sqlite:Autoincrement"] is true)
            {
                operation.ColumnType = "INTEGER";
            }

            base.ColumnDefinition(schema, table, name, operation, model, builder);
        }

        private MigrationOperation Translate(MigrationOperation operation)
        {
            switch (operation)
            {
                case DropColumnOperation drop:
                    return new SqlOperation
                    {
                        Sql = "ALTER TABLE " + Dependencies.SqlGenerationHelper.DelimitIdentifier(drop.Table)
                            + " DROP COLUMN " + Dependencies.SqlGenerationHelper.DelimitIdentifier(drop.Name) + ";"
                    };
                case CreateTableOperation create:
                    // SQL Server's identity "1, 1" numbers rows from 1 by 1; this stub gives such
                    // columns SQLite's AUTOINCREMENT instead.
                    foreach (var column in create.Columns.Where(c => c["SqlServer:Identity"] != null))
                    {
                        column["Sqlite:Autoincrement"] = true;
                    }

                    return create;
                default:
                    return operation;
            }
        }
    }
}
