// Stand-in for EF Core 5's DbSet<T>.Entry(entity), which EF Core 3.1 lacks: the entry of the
// entity in the set's own DbContext.
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore
{
    public static class DbSetEntryExtensions
    {
        public static EntityEntry<T> Entry<T>(this DbSet<T> set, T entity) where T : class
        {
            return set.GetService<ICurrentDbContext>().Context.Entry(entity);
        }
    }
}
