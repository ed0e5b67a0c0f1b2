/*
 * Stores device configurations in SQLite through Entity Framework Core and sends them as one
 * configuration update message. A Configuration owns ConfigBlocks, which own ConfigFields.
 * Initialize fills that tree from view models, and Send reads back the blocks marked Apply, packs
 * their field values into one message, hands it to the client and marks the configuration for
 * saving. ConfigContext maps the tree with cascade deletes, and FieldCompare orders and matches
 * fields from two sides by their position.
 */
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;
using DynamicData;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Concurrent;

namespace FENVAVEL.Echo.LogicalFiddler.GUI.DataModels
{
    /// <summary>
    /// One addressed block of fields; NodeId, Type and Index become the packet's FrameID,
    /// ConfigType and PortID in Configuration.Send.
    /// </summary>
    public class ConfigBlock
    {
        public int Id { get; set; }

        public byte NodeId { get; set; }
        public ConfigType Type { get; set; }
        public ushort Index { get; set; }

        /// <summary>
        /// Only blocks with Apply set are sent, and Initialize leaves it false.
        /// </summary>
        public bool Apply { get; set; }

        public virtual ObservableCollectionListSource<ConfigField> Fields { get; private set; } = [];
        public virtual Configuration? Parent { get; set; }
    }

    public class ConfigField
    {
        public int Id { get; set; }

        /// <summary>
        /// SubBlockOffset picks the entry within the block and Index the word within that entry;
        /// Send combines both into one word position.
        /// </summary>
        public ushort SubBlockOffset { get; set; }
        public ushort Index { get; set; }
        public string? Name { get; set; }

        public ushort Value { get; set; }

        public virtual ConfigBlock? Block { get; set; }
    }

    public class Configuration
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public DateTime LastApplied { get; set; }

        public virtual ObservableCollectionListSource<ConfigBlock> Blocks { get; private set; } = [];

        public void Send(ConfigContext dbCtx, CommunicationClient client)
        {
            // Query() reads the blocks from the database rather than from the loaded collection,
            // so blocks added or changed but not yet saved are not sent; Include loads each
            // block's fields for sizing and packing.
            var blocks = dbCtx.Entry(this)
                .Collection(c => c.Blocks)
                .Query()
                .Where(b => b.Apply)
                .Include(b => b.Fields)
                .ToList();

            // A block takes its type's words per entry (named or not) times its entries.
            int Words(ConfigBlock b) => ConfigTypeLookup.WordCount(b.Type) * b.Fields.Aggregate(0, (r, f) => Math.Max(r, f.SubBlockOffset + 1));

            // Size is 8 per block plus 2 per word; two blocks of 3 and 5 words need 16 + 16 = 32.
            var updateHolder = ConfigUpdateMessage.CreateHolder(
                8 * blocks.Count +
                blocks.Aggregate(0, (r, b) => r + Words(b) * 2)
            );

            // All applied blocks share this one message, so it is marked as both first and last
            // update; with no applied blocks it is still sent, with size 0.
            updateHolder.Message.FirstUpdateForFrame = true;
            updateHolder.Message.LastUpdateForFrame = true;

            foreach (var block in blocks)
            {
                // Each packet is sized by Words: fields at offsets 0 and 2 make 3 entries, so a
                // type of 4 words per entry gives 12 words.
                var packet = new ConfigPacket(updateHolder.Message, Words(block))
                {
                    Type = PacketType.Cfg,
                    ConfigType = (ushort)block.Type,
                    FrameID = block.NodeId,
                    PortID = (byte)block.Index
                };

                // Each value goes to its own word: its entry's first word plus its field index;
                // unnamed words stay 0.
                foreach (var field in block.Fields)
                {
                    // Example: with 4 words per entry, offset 2 and field index 1 write word 2 * 4
                    // + 1 = 9.
                    packet[field.SubBlockOffset * ConfigTypeLookup.WordCount(block.Type) + field.Index] = field.Value;
                }
            }

            // The message goes to the client once, after every block is packed.
            client.OnNext(updateHolder);

            // Update only marks this configuration as modified; the caller must call SaveChanges
            // to store LastApplied.
            LastApplied = DateTime.UtcNow;
            dbCtx.Update(this);
        }

        /// <summary>
        /// Replaces the block tree with new entities copied from the view models; they have Id 0
        /// and Apply false, and get rows only when the context saves them.
        /// </summary>
        public void Initialize(IReadOnlyList<ConfigBlockVM> blocks)
        {
            Blocks.Clear();
            Blocks.AddRange(
                blocks.Select(b =>
                {
                    var block = new ConfigBlock
                    {
                        NodeId = b.NodeId,
                        Type = b.BlockType,
                        Index = b.Index
                    };
                    block.Fields.AddRange(
                        b.Fields.Select(f => new ConfigField
                        {
                            Name = f.Name,
                            SubBlockOffset = f.SubBlockOffset,
                            Index = f.FieldIndex,
                            Value = f.CurrentValue
                        })
                    );
                    return block;
                })
            );
        }
    }


    /// <summary>
    /// EF Core context over a SQLite file; the parameterless constructor uses an in-memory database
    /// instead.
    /// </summary>
    public class ConfigContext : DbContext
    {
        private readonly string _fileName;
        public ConfigContext()
            : this(":memory:")
        {
        }

        public ConfigContext(string fileName)
        {
            _fileName = fileName;
        }
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // foreign keys=true turns on SQLite's foreign key enforcement, which the
            // database-level cascade deletes rely on.
            optionsBuilder.UseSqlite($"foreign keys=true;Data Source={_fileName}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Deleting a configuration deletes its blocks, and deleting a block deletes its
            // fields.
            modelBuilder.Entity<Configuration>()
                .HasMany(c => c.Blocks)
                .WithOne(b => b.Parent)
                .OnDelete(DeleteBehavior.Cascade);

            modelBuilder.Entity<ConfigBlock>()
                .HasMany(b => b.Fields)
                .WithOne(f => f.Block)
                .OnDelete(DeleteBehavior.Cascade);

            modelBuilder.Entity<ConfigField>().HasKey(f => f.Id);
            // FieldFormat has no Id, so its key is block name, field name and type: one format per
            // field and kind.
            modelBuilder.Entity<FieldFormat>().HasKey(f => new { f.BlockName, f.FieldName, f.Type });
        }


        public DbSet<Configuration> Configurations { get; set; } = null!;
        public DbSet<ConfigBlock> Blocks { get; set; } = null!;
        public DbSet<ConfigField> Fields { get; set; } = null!;

        public DbSet<FieldFormat> FieldFormats { get; set; } = null!;
    }


    /// <summary>
    /// Identifies a field by node, block type, block index, sub-block and field index, carrying a
    /// value from each of two sides; Name and the values take no part in ordering or equality.
    /// </summary>
    internal class FieldCompare : IEquatable<FieldCompare>, IComparable<FieldCompare>
    {
        public byte NodeId { get; set; }
        public string BlockType { get; set; } = null!;
        public ushort BlockIndex { get; set; }
        public ushort SubBlockIndex { get; set; }

        public ushort FieldIndex { get; set; }
        public string Name { get; set; } = null!;
        public ushort? LeftHandValue { get; set; }
        public ushort? RightHandValue { get; set; }

        public int CompareTo(FieldCompare? other)
        {
            // other must not be null; the null-forgiving operator only silences the warning, so a
            // null argument throws here.
            var cmp = NodeId.CompareTo(other!.NodeId);
            if (cmp != 0)
                return cmp;

            // string.CompareTo orders by the current culture.
            cmp = BlockType.CompareTo(other.BlockType);
            if (cmp != 0)
                return cmp;

            cmp = BlockIndex.CompareTo(other.BlockIndex);
            if (cmp != 0)
                return cmp;

            cmp = SubBlockIndex.CompareTo(other.SubBlockIndex);
            if (cmp != 0)
                return cmp;

            return FieldIndex.CompareTo(other.FieldIndex);
        }

        public bool Equals(FieldCompare? other)
        {
            // Equal means same position under CompareTo, so differing values on either side still
            // count as the same field.
            return other is not null && CompareTo(other) == 0;
        }
    }
}
