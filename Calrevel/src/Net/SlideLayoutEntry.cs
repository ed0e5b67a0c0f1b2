/*
 * Turns one slide of a layout into a flat run of space-separated tokens and reads it back.
 * ToString writes exactly FieldCount tokens in a fixed order. Parse reads them in the same order
 * from a shared token array and moves a caller-held index past them, so several entries can be
 * read one after another from one split message.
 */
using System.Globalization;
using FENVAVEL.Drawing;

namespace Calrevel.Net
{
    /// <summary>
    /// One slide of a slide layout (SLR): which layer shows which source or still where, its border, shadow and transition.
    /// ToString gives the entry's FieldCount space-separated tokens as SLR sends them; Parse reads them back.
    /// </summary>
    public class SlideLayoutEntry
    {
        /// <summary>
        /// Must match the number of tokens ToString writes and Parse reads, so adding a field means
        /// changing all three together.
        /// </summary>
        public const int FieldCount = 18;

        public int LayerID;
        public SlideContentType ContentType;
        public string SourceName = string.Empty;
        public string FullFilePath = string.Empty;
        public Point Position;
        public Size Size;
        public int BorderThickness;
        public Color BorderColor = Color.White;
        public PointI ShadowOffset;
        public int ShadowTransparency;
        public SlideTransitionType TransitionType;
        public int TransitionDuration = 60;
        public int MixDuration = 60;

        public override string ToString()
        {
            // Coordinates and size use the invariant culture so a decimal point never becomes a
            // comma, and the two text fields go through encode so each stays one token.
            return string.Join(" ", LayerID, (int)ContentType, encode(SourceName), encode(FullFilePath),
                Position.X.ToString(CultureInfo.InvariantCulture), Position.Y.ToString(CultureInfo.InvariantCulture),
                Size.Width.ToString(CultureInfo.InvariantCulture), Size.Height.ToString(CultureInfo.InvariantCulture),
                BorderThickness, BorderColor.R, BorderColor.G, BorderColor.B, ShadowOffset.X, ShadowOffset.Y, ShadowTransparency,
                (int)TransitionType, TransitionDuration, MixDuration);
        }

        /// <summary>Reads FieldCount tokens from toks at index (advanced past them).</summary>
        public static SlideLayoutEntry Parse(string[] toks, ref int index)
        {
            var c = CultureInfo.InvariantCulture;
            var e = new SlideLayoutEntry();
            // Throws if fewer than FieldCount tokens remain or a token is not numeric; by then
            // index has already moved past the tokens read.
            e.LayerID = int.Parse(toks[index++]);
            e.ContentType = (SlideContentType)int.Parse(toks[index++]);
            e.SourceName = decode(toks[index++]);
            e.FullFilePath = decode(toks[index++]);
            e.Position = new Point(double.Parse(toks[index++], c), double.Parse(toks[index++], c));
            e.Size = new Size(double.Parse(toks[index++], c), double.Parse(toks[index++], c));
            e.BorderThickness = int.Parse(toks[index++]);
            e.BorderColor = new Color(byte.Parse(toks[index++]), byte.Parse(toks[index++]), byte.Parse(toks[index++]));
            e.ShadowOffset = new PointI(int.Parse(toks[index++]), int.Parse(toks[index++]));
            e.ShadowTransparency = int.Parse(toks[index++]);
            e.TransitionType = (SlideTransitionType)int.Parse(toks[index++]);
            e.TransitionDuration = int.Parse(toks[index++]);
            e.MixDuration = int.Parse(toks[index++]);
            return e;
        }

        /// <summary>
        /// Null or empty becomes the placeholder %00 and each space becomes %20, so "My Clip" is
        /// sent as My%20Clip; decode turns %00 back into an empty string, never null.
        /// </summary>
        private static string encode(string text) => string.IsNullOrEmpty(text) ? "%00" : text.Replace(" ", "%20");
        private static string decode(string text) => text == "%00" ? string.Empty : text.Replace("%20", " ");
    }
}
