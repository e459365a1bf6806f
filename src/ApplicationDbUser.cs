using System.IO;
using Microsoft.EntityFrameworkCore;
using PowerScan.Models.OptSpec;
using PowerScan.Properties;

namespace PowerScan
{
    /// <summary>
    /// One account's database (userdata folder), encrypted with the account's database password.
    /// It mirrors the cloud, so its rows keep the dates that the cloud gave them. The DbSet
    /// properties come first: SyncController reads the namespace of the first one.
    /// </summary>
    public class ApplicationDbUser : DbContext
    {
        public DbSet<TabUser> User { get; set; }
        public DbSet<TabApp> App { get; set; }
        public DbSet<TabMatrix> Matrix { get; set; }
        public DbSet<TabNutrient> Nutrient { get; set; }
        public DbSet<TabEqa> Eqa { get; set; }
        public DbSet<TabScan> Scan { get; set; }

        /// <summary>
        /// Set by the controllers when the cloud did not answer.
        /// </summary>
        public bool serverTimeout { get; set; }
        public string dbName { get; }

        private readonly string password;

        static ApplicationDbUser()
        {
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        public ApplicationDbUser(string dbName, string password)
        {
            this.dbName = dbName;
            this.password = password;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            string path = Path.Combine(Directory.GetCurrentDirectory(), Settings.Default.UserdataPath.TrimStart('\\'), dbName);
            optionsBuilder.UseSqlite($"Data Source={path};Foreign Keys=True;Password={password}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TabScan>().HasOne(p => p.matrix).WithMany().HasForeignKey(p => p.idMatrix).OnDelete(DeleteBehavior.SetNull);
        }
    }
}
