using Microsoft.EntityFrameworkCore;

namespace Shared.Data.DbContexts
{
    /// <summary>
    /// The application's database context. The migrations in this assembly only change the schema
    /// and its data, so the context maps no entity types of its own.
    /// </summary>
    public class AppDbContext : DbContext
    {
        public AppDbContext(DbContextOptions<AppDbContext> options)
            : base(options)
        {
        }
    }
}
