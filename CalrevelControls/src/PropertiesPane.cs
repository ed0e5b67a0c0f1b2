using Calrevel.Elements;

namespace Calrevel.Controls
{
    public delegate void ScriptEditedHandler(object sender, ScriptFile script);

    /// <summary>
    /// How the property pane expands its groups: each on its own, several at once, or one at a time.
    /// </summary>
    public enum PropertiesExpansionMode
    {
        Individual,
        Multiple,
        SingleExpanded
    }

    /// <summary>
    /// A script element chosen in the script view: the cue it was picked at and the element's layer and type.
    /// </summary>
    public class ScriptElementBaseInfo : InfoBase
    {
        public ScriptElementBaseInfo(int startCue, ElementBase element)
        {
            StartCue = startCue;
            StartLayer = element.StartLayer;
            Type = element.Type;
        }

        public int StartCue { get; }

        public int StartLayer { get; }

        public ElementType Type { get; }
    }
}
