/*
 * Declares an Entity Framework Core migration class whose only member here is an empty
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class MakePackingMaterialTransportTerminalScreenInactive : Migration
    {
        public MakePackingMaterialTransportTerminalScreenInactive()
        {
        }
    }
}
