/*
 * Holds the application's configuration in an Entity Framework Core context over a SQLite file
 * named config.db. The file path is built from the working folder each time the context is
 * configured, so it follows the current directory at that moment. The static constructor registers
 * the SQLite provider once, before any instance opens a connection. The model stores licenseDate
 * as text, and the SaveChanges override stamps dates on rows that implement IDateCreateAndUpdated
 * before it saves.
 */
using System.Globalization;
using System.IO;
using Microsoft.EntityFrameworkCore;
using PowerScan.Utils;

namespace PowerScan
{
    /// <summary>
    /// Application configuration database (config.db in the working folder): app settings, API
    /// server, local accounts and the saved login.
    /// </summary>
    public class ApplicationDbConfig : DbContext
    {
        public DbSet<AppConfig> AppConfig { get; set; }
        public DbSet<Server> Server { get; set; }
        public DbSet<Account> Account { get; set; }
        public DbSet<Login> Login { get; set; }

        static ApplicationDbConfig()
        {
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            string path = Path.Combine(Directory.GetCurrentDirectory(), "config.db");
            optionsBuilder.UseSqlite($"Data Source={path};Foreign Keys=True");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The invariant culture keeps the stored text the same on any machine locale, and the
            // fixed year-month-day form sorts as text in date order. A value in any other form
            // fails ParseExact on read.
            modelBuilder.Entity<Account>().Property(p => p.licenseDate).HasColumnType("TEXT").HasConversion(
                v => v.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                v => DateOnly.ParseExact(v, "yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Stamps createAt on added rows that have none and updateAt on modified rows.
        /// </summary>
        public override int SaveChanges(bool acceptAllChangesOnSuccess)
        {
            foreach (var entry in ChangeTracker.Entries<IDateCreateAndUpdated>())
            {
                // An added row whose createAt is already set keeps it. An added row never gets
                // updateAt here.
                if (entry.State == EntityState.Added && entry.Entity.createAt == default)
                {
                    entry.Entity.createAt = DateTime.Now;
                }
                else if (entry.State == EntityState.Modified)
                {
                    entry.Entity.updateAt = DateTime.Now;
                }
            }
            // EF Core's parameterless SaveChanges passes through this overload, so plain
            // SaveChanges calls also get the stamps.
            return base.SaveChanges(acceptAllChangesOnSuccess);
        }
    }
}
