/*
 * Holds per-field display formats, decimal or hexadecimal, for config and status fields, keyed in
 * ConfigContext by block name, field name and kind.
 */
namespace FENVAVEL.Echo.LogicalFiddler.GUI.DataModels
{
    public class FieldFormat
    {
        public enum FieldType
        {
            Config,
            Status
        }
        public FieldType Type { get; set; }
        public string BlockName { get; set; } = null!;
        public string FieldName { get; set; } = null!;
        public FieldFormatType Format { get; set; }
    }

    public enum FieldFormatType
    {
        Decimal, Hexadecimal
    }
}
