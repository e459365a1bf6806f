/*
 * Records the Entity Framework Core model of the configuration database as the baseline that EF
 * compares against when a new migration is added. BuildModel declares four entities (Account,
 * AppConfig, Login and Server) by string name, with their column types, length limits, required
 * flags and keys for SQLite. The file is regenerated by the migration tooling, so hand edits are
 * lost and can desynchronise later migrations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace PowerScan.Migrations.Config
{
    /// <summary>
    /// The attribute binds this snapshot to ApplicationDbConfig, so tooling uses it only for that
    /// context.
    /// </summary>
    [DbContext(typeof(ApplicationDbConfig))]
    class ApplicationDbConfigModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.7");

            // Entities are named by string, so the snapshot does not depend on the CLR classes
            // still existing or keeping their shape.
            modelBuilder.Entity("PowerNIR.Account", b =>
                {
                    // No ValueGeneratedOnAdd here, unlike AppConfig and Server, so EF expects the
                    // application to assign Account ids itself.
                    b.Property<uint>("id")
                        .HasColumnType("INTEGER");

                    // IsRequired makes the column NOT NULL; SQLite does not enforce HasMaxLength
                    // on TEXT, so the limit only informs EF.
                    b.Property<string>("accountName")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // SQLite has no boolean type, so the flag is stored as an INTEGER 0 or 1.
                    b.Property<bool>("active")
                        .HasColumnType("INTEGER");

                    // The SQLite provider stores DateTime and DateOnly values as TEXT, so date
                    // ordering in queries depends on that text form.
                    b.Property<DateTime>("createAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("dbName")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<string>("endpoint")
                        .HasMaxLength(200)
                        .HasColumnType("TEXT");

                    b.Property<DateOnly>("licenseDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("password")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<string>("port")
                        .HasMaxLength(10)
                        .HasColumnType("TEXT");

                    // updateAt is nullable, unlike createAt, so rows that were never updated can
                    // leave it empty.
                    b.Property<DateTime?>("updateAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("userName")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.HasKey("id");

                    b.ToTable("Account");
                });

            modelBuilder.Entity("PowerNIR.AppConfig", b =>
                {
                    // ValueGeneratedOnAdd lets the database supply the key when a row is inserted
                    // with no id set.
                    b.Property<uint>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("checkUpdateDays")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("createAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("environment")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<string>("lockingMode")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("TEXT");

                    b.Property<int>("syncCheckSecondsInterval")
                        .HasColumnType("INTEGER");

                    b.Property<string>("synchronous")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("updateAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("version")
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    // Stored as single-precision, non-nullable REAL; the AddedVrefConfig migration
                    // fills existing rows with 0, so a stored value need not match the double in
                    // AppConfigDefault.vref.
                    b.Property<float>("vref")
                        .HasColumnType("REAL");

                    b.HasKey("id");

                    b.ToTable("AppConfig");
                });

            // Like Account, Login ids are not generated and must be assigned by the caller before
            // insert.
            modelBuilder.Entity("PowerNIR.Login", b =>
                {
                    b.Property<uint>("id")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("createAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("email")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // Login passwords allow 200 characters, double the 100 allowed in Account and
                    // Server.
                    b.Property<string>("password")
                        .HasMaxLength(200)
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("updateAt")
                        .HasColumnType("TEXT");

                    b.HasKey("id");

                    b.ToTable("Login");
                });

            modelBuilder.Entity("PowerNIR.Server", b =>
                {
                    // Server ids are generated on insert, as in AppConfig.
                    b.Property<uint>("id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("createAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("endpoint")
                        .HasMaxLength(200)
                        .HasColumnType("TEXT");

                    b.Property<string>("password")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<string>("port")
                        .HasMaxLength(10)
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("updateAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("userName")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.HasKey("id");

                    // ToTable fixes the table name, so renaming the entity class does not rename
                    // the table.
                    b.ToTable("Server");
                });
#pragma warning restore 612, 618
        }
    }
}
