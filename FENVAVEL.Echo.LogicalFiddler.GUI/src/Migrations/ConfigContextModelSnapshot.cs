/*
 * Records the database model of ConfigContext as EF Core migrations last saw it: tables, column
 * types, keys, indexes and foreign keys for configurations, blocks, fields and field formats. The
 * migration tools compare this with the model built from ConfigContext to work out the next
 * migration, and rewrite this file when one is added, so model changes belong in the entity
 * classes and ConfigContext.
 */
using System;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace FENVAVEL.Echo.LogicalFiddler.GUI.Migrations
{
    /// <summary>
    /// Ties the snapshot to ConfigContext, so the tools pick it for that context.
    /// </summary>
    [DbContext(typeof(ConfigContext))]
    internal class ConfigContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records which EF Core version last wrote the snapshot.
            modelBuilder.HasAnnotation("ProductVersion", "9.0.6");

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.ConfigBlock", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // SQLite has no boolean or 16-bit types, so bool, byte and ushort all map to
                    // INTEGER.
                    b.Property<bool>("Apply")
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("Index")
                        .HasColumnType("INTEGER");

                    b.Property<byte>("NodeId")
                        .HasColumnType("INTEGER");

                    // ParentId is not a property of ConfigBlock; EF adds it as a nullable shadow
                    // foreign key, so a block may exist without a configuration.
                    b.Property<int?>("ParentId")
                        .HasColumnType("INTEGER");

                    // Type, a ConfigType, is stored as its numeric ushort value.
                    b.Property<ushort>("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Indexes the foreign key so a configuration's blocks can be looked up by
                    // ParentId.
                    b.HasIndex("ParentId");

                    b.ToTable("Blocks");
                });

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.ConfigField", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // BlockId is likewise a nullable shadow foreign key to the owning block.
                    b.Property<int?>("BlockId")
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("Index")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<ushort>("SubBlockOffset")
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("Value")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("BlockId");

                    b.ToTable("Fields");
                });

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.Configuration", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // SQLite stores DateTime as TEXT.
                    b.Property<DateTime>("LastApplied")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("Configurations");
                });

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.FieldFormat", b =>
                {
                    b.Property<string>("BlockName")
                        .HasColumnType("TEXT");

                    b.Property<string>("FieldName")
                        .HasColumnType("TEXT");

                    // Both FieldFormat enums are stored as their int values.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Format")
                        .HasColumnType("INTEGER");

                    // Composite key from ConfigContext; a second format for the same block, field
                    // and type violates it.
                    b.HasKey("BlockName", "FieldName", "Type");

                    b.ToTable("FieldFormats");
                });

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.ConfigBlock", b =>
                {
                    // Matches the cascade deletes set up in OnModelCreating; with foreign keys on,
                    // SQLite removes blocks when their configuration row is deleted.
                    b.HasOne("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.Configuration", "Parent")
                        .WithMany("Blocks")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Cascade);

                });

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.ConfigField", b =>
                {
                    b.HasOne("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.ConfigBlock", "Block")
                        .WithMany("Fields")
                        .HasForeignKey("BlockId")
                        .OnDelete(DeleteBehavior.Cascade);

                });

            // These blocks add no further settings.
            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.ConfigBlock", b =>
                {
                });

            modelBuilder.Entity("FENVAVEL.Echo.LogicalFiddler.GUI.DataModels.Configuration", b =>
                {
                });
#pragma warning restore 612, 618
        }
    }
}
