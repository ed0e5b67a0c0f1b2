/*
 * Editor styles for showing a property, with Unknown as the last, fallback value.
 */
namespace Calrevel.FrontPanel.Controls
{
    public enum PropertyDisplayType { Combo, StringEditor, NumericUpDown, TrueFalse, Unknown }
}
