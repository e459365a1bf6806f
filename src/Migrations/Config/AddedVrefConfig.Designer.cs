using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PowerScan.Migrations.Config
{
    [DbContext(typeof(ApplicationDbConfig))]
    [Migration("20230719164924_AddedVrefConfig")]
    public class AddedVrefConfig : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<uint>(
                name: "id",
                table: "Login",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(uint),
                oldType: "INTEGER")
                .OldAnnotation("Sqlite:Autoincrement", true);

            migrationBuilder.AddColumn<float>(
                name: "vref",
                table: "AppConfig",
                type: "REAL",
                nullable: false,
                defaultValue: 0f);

            migrationBuilder.AlterColumn<uint>(
                name: "id",
                table: "Account",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(uint),
                oldType: "INTEGER")
                .OldAnnotation("Sqlite:Autoincrement", true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "vref",
                table: "AppConfig");

            migrationBuilder.AlterColumn<uint>(
                name: "id",
                table: "Login",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(uint),
                oldType: "INTEGER")
                .Annotation("Sqlite:Autoincrement", true);

            migrationBuilder.AlterColumn<uint>(
                name: "id",
                table: "Account",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(uint),
                oldType: "INTEGER")
                .Annotation("Sqlite:Autoincrement", true);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.7");

            modelBuilder.Entity("PowerNIR.Account", b =>
                {
                    b.Property<uint>("id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("accountName")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<bool>("active")
                        .HasColumnType("INTEGER");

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

                    b.Property<float>("vref")
                        .HasColumnType("REAL");

                    b.HasKey("id");

                    b.ToTable("AppConfig");
                });

            modelBuilder.Entity("PowerNIR.Login", b =>
                {
                    b.Property<uint>("id")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("createAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("email")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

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

                    b.ToTable("Server");
                });
#pragma warning restore 612, 618
        }
    }
}
