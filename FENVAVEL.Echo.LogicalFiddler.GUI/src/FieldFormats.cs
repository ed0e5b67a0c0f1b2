using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;
using Microsoft.EntityFrameworkCore;

namespace FENVAVEL.Echo.LogicalFiddler.GUI;

/// <summary>
/// Handler for field format policies.
/// </summary>
internal static class FieldFormats
{
    /// <summary>
    /// The key is (block type, field name), so a format applies to every block of the same type,
    /// not to a single block instance.
    /// </summary>
    private readonly static Dictionary<(string blkType, string fieldName), FieldFormatType> _cfgFormats = [];
    /// <summary>
    /// Status formats are kept apart from config formats, so a status field and a config field with
    /// the same block type and name never share a format.
    /// </summary>
    private readonly static Dictionary<(string blkType, string fieldName), FieldFormatType> _stsFormats = [];

    /// <summary>
    /// Formats a configuration field value according to its current format.
    /// </summary>
    /// <param name="field">Associated configuration block field to be formatted.</param>
    /// <param name="value">Stored configuration value as an object.</param>
    /// <returns>Textual representation of the configuration value based on its formatting policy.</returns>
    public static string FormatValue(ConfigFieldVM field, object? value)
    {
        // Config values are converted to 16 bits; a value above 65535 or a negative value throws
        // OverflowException.
        var ui = Convert.ToUInt16(value);

        if (_cfgFormats.TryGetValue((field.BlockType, field.Name), out FieldFormatType type) && type == FieldFormatType.Hexadecimal)
        {
            // The value is padded to four hex digits, e.g. 255 becomes "0x00FF".
            return $"0x{ui:X4}";
        }
        else
        {
            return ui.ToString();
        }
    }

    /// <summary>
    /// Formats a status block field value according to its current format.
    /// </summary>
    /// <param name="field">Associated status block field to be formatted.</param>
    /// <param name="value">Stored status value as an object.</param>
    /// <returns>Textual representation of the status block field value based on its formatting policy.</returns>
    public static string Format(StatusFieldVM field, object? value)
    {
        // Status values are converted to 32 bits and use eight hex digits, e.g. 255 becomes
        // "0x000000FF".
        var ui = Convert.ToUInt32(value);

        if (_stsFormats.TryGetValue((field.BlockType, field.Name), out FieldFormatType type) && type == FieldFormatType.Hexadecimal)
        {
            return $"0x{ui:X8}";
        }
        else
        {
            return ui.ToString();
        }
    }

    /// <summary>
    /// Specifies the desired formatting policy for the configuration field.
    /// </summary>
    /// <param name="field">Associated block field to be formatted.</param>
    /// <param name="format">Desired field formatting policy.</param>
    public static void SetFormat(ConfigFieldVM? field, FieldFormatType format)
    {
        if (field == null) return;

        _cfgFormats[(field.BlockType, field.Name)] = format;
    }

    /// <summary>
    /// Gets the current format of a block field.
    /// </summary>
    /// <param name="field">Associated block field to return the formatting policy for.</param>
    /// <returns>Current field formatting policy if the field was found; otherwise, <see cref="FieldFormatType.Decimal"/>.</returns>
    public static FieldFormatType GetFormat(ConfigFieldVM? field)
    {
        // A field with no stored entry falls back to Decimal, the same default FormatValue uses.
        return (field != null && _cfgFormats.TryGetValue((field.BlockType, field.Name), out FieldFormatType format))
            ? format
            : FieldFormatType.Decimal;
    }

    /// <summary>
    /// Specifies the desired formatting policy for the status block field.
    /// </summary>
    /// <param name="field">Associated block field to be formatted.</param>
    /// <param name="format">Desired field formatting policy.</param>
    public static void SetFormat(StatusFieldVM? field, FieldFormatType format)
    {
        if (field == null) return;

        _stsFormats[(field.BlockType, field.Name)] = format;
    }

    /// <summary>
    /// Gets the current format of a block field.
    /// </summary>
    /// <param name="field">Associated block field to return the formatting policy for.</param>
    /// <returns>Current field formatting policy if the field was found; otherwise, <see cref="FieldFormatType.Decimal"/>.</returns>
    public static FieldFormatType GetFormat(StatusFieldVM? field)
    {
        return (field != null && _stsFormats.TryGetValue((field.BlockType, field.Name), out FieldFormatType format))
            ? format
            : FieldFormatType.Decimal;
    }

    /// <summary>
    /// Loads field formats from a database set.
    /// </summary>
    /// <param name="formats">The stored field formats.</param>
    public static void Load(DbSet<FieldFormat> formats)
    {
        // Clearing first makes the loaded rows replace the current state rather than merge with
        // it.
        _cfgFormats.Clear();
        _stsFormats.Clear();

        foreach (var fmt in formats)
        {
            // Rows whose type is neither Config nor Status are skipped without error.
            switch (fmt.Type)
            {
                case FieldFormat.FieldType.Config:
                    // If the set holds duplicate keys, the last one read wins.
                    _cfgFormats[(fmt.BlockName, fmt.FieldName)] = fmt.Format;
                    break;
                case FieldFormat.FieldType.Status:
                    _stsFormats[(fmt.BlockName, fmt.FieldName)] = fmt.Format;
                    break;
            }
        }
    }

    /// <summary>
    /// Saves field formats to a database set.
    /// </summary>
    /// <param name="formats">The stored field formats.</param>
    public static void Save(DbSet<FieldFormat>? formats)
    {
        // Save only stages changes in the set; the caller has to save the context to persist them.
        if (formats == null) return;

        foreach (var cfg in _cfgFormats)
        {
            // The Find argument order (block, field, type) must match the key order declared for
            // FieldFormat, or the lookup will miss or fail.
            var entry = formats.Find(cfg.Key.blkType, cfg.Key.fieldName, FieldFormat.FieldType.Config);
            if (entry == null)
            {
                formats.Add(new FieldFormat
                {
                    Type = FieldFormat.FieldType.Config,
                    BlockName = cfg.Key.blkType,
                    FieldName = cfg.Key.fieldName,
                    Format = cfg.Value
                });
            }
            else
            {
                // An existing row is updated in place, so saving repeatedly never adds duplicates;
                // entries removed from memory are never deleted from the set.
                entry.Format = cfg.Value;
            }
        }

        foreach (var sts in _stsFormats)
        {
            var entry = formats.Find(sts.Key.blkType, sts.Key.fieldName, FieldFormat.FieldType.Status);
            if (entry == null)
            {
                formats.Add(new FieldFormat
                {
                    Type = FieldFormat.FieldType.Status,
                    BlockName = sts.Key.blkType,
                    FieldName = sts.Key.fieldName,
                    Format = sts.Value
                });
            }
            else
            {
                entry.Format = sts.Value;
            }
        }
    }
}
