using System;
using System.Collections;
using System.Text;
using Calrevel.Controller.Net;

namespace Calrevel.Controller.Modules
{
    /// <summary>
    /// One panel module on a console port: its buttons (label, colour, alternate colour, dim), its
    /// LCD lines, and the per-strip settings the console keeps for it. Refresh packs the current
    /// state into RefreshImage, the port's part of a refresh packet.
    /// </summary>
    public class Segment
    {
        /// <summary>
        /// Each button owns a 5 character cell of the LCD line above or below it: 4 characters of
        /// label and a space.
        /// </summary>
        public const int CELL_WIDTH = 5;

        /// <summary>
        /// Port ID, module status, 16 buttons of 2 bytes, 80 characters of LCD text.
        /// </summary>
        public const int MAX_BUTTONS = 16, DISPLAY_CHARS = 80, REFRESH_SIZE = 2 + MAX_BUTTONS * 2 + DISPLAY_CHARS;

        public int PortID;

        public SegmentType Type;

        /// <summary>
        /// Strip type (a SubControllerTypes value), page and second page of the strip.
        /// </summary>
        public int ConfigA, ConfigB, ConfigC;

        public uint FlagsA, ModesA;

        /// <summary>
        /// One bit per button, set while the button is held.
        /// </summary>
        public uint Pressed;

        /// <summary>
        /// ColorButton entries in button order: row by row, left to right.
        /// </summary>
        public ArrayList ColorButtons = new ArrayList();

        /// <summary>
        /// Buttons per row; the LCD has one line per row, CELL_WIDTH characters per button.
        /// </summary>
        protected int columns;

        protected string[] displayLines;

        private byte[] refreshImage;

        public Segment(int portID, SegmentType type)
        {
            PortID = portID;
            Type = type;
            int rows = 0, lineWidth = 0;
            if (type == SegmentType.Segment2x8)
            {
                rows = 2;
                columns = 8;
            }
            else if (type == SegmentType.Segment4x4)
            {
                rows = 4;
                columns = 4;
            }
            else if (type == SegmentType.Encoder)
            {
                // Four value columns on two 40 character lines, no buttons.
                rows = 2;
                lineWidth = 40;
            }
            for (int i = 0; i < rows * columns; i++)
                ColorButtons.Add(new ColorButton());
            if (columns > 0)
                lineWidth = columns * CELL_WIDTH;
            displayLines = new string[rows];
            for (int i = 0; i < rows; i++)
                displayLines[i] = new string(' ', lineWidth);
            Refresh();
        }

        /// <summary>
        /// The state packed by the last Refresh.
        /// </summary>
        public byte[] RefreshImage
        {
            get { return refreshImage; }
        }

        public string[] DisplayLines
        {
            get { return (string[])displayLines.Clone(); }
        }

        public void SetButton(int index, string text, PaletteColors color, PaletteColors altColor, bool dim)
        {
            SetButton(index, text, (int)color, (int)altColor, dim);
        }

        public void SetButton(int index, string text, int color, int altColor, bool dim)
        {
            ColorButton button = (ColorButton)ColorButtons[index];
            button.Text = text ?? string.Empty;
            button.Color = color;
            button.AltColor = altColor;
            button.Dim = dim;
        }

        /// <summary>
        /// Lines beyond the LCD are dropped, missing ones are blanked; each line is padded or cut
        /// to the LCD width.
        /// </summary>
        public void SetDisplay(params string[] lines)
        {
            for (int i = 0; i < displayLines.Length; i++)
                displayLines[i] = fitLine(i < lines.Length ? lines[i] : null, displayLines[i].Length);
        }

        /// <summary>
        /// Each LCD line shows the labels of its button row, cut to 4 characters.
        /// </summary>
        public void SetDisplayFromButtons()
        {
            for (int row = 0; row < displayLines.Length && columns > 0; row++)
            {
                StringBuilder line = new StringBuilder();
                for (int col = 0; col < columns; col++)
                {
                    string text = ((ColorButton)ColorButtons[row * columns + col]).Text;
                    if (text.Length > CELL_WIDTH - 1)
                        text = text.Substring(0, CELL_WIDTH - 1);
                    line.Append(text.PadRight(CELL_WIDTH));
                }
                displayLines[row] = line.ToString();
            }
        }

        /// <summary>
        /// Writes text over a line from column on; what would run past the line end is dropped.
        /// </summary>
        public void OverwriteDisplayText(int line, int column, string text)
        {
            string old = displayLines[line];
            if (column >= old.Length || string.IsNullOrEmpty(text))
                return;
            if (text.Length > old.Length - column)
                text = text.Substring(0, old.Length - column);
            displayLines[line] = old.Substring(0, column) + text + old.Substring(column + text.Length);
        }

        /// <summary>
        /// Blanks the buttons and the LCD; the strip settings and pressed bits stay.
        /// </summary>
        public void Clear()
        {
            foreach (ColorButton button in ColorButtons)
            {
                button.Text = string.Empty;
                button.Color = button.AltColor = (int)PaletteColors.Off;
                button.Dim = false;
            }
            for (int i = 0; i < displayLines.Length; i++)
                displayLines[i] = new string(' ', displayLines[i].Length);
        }

        /// <summary>
        /// Packs the current state into a new RefreshImage: port ID, module status, per button the
        /// colour and the alternate colour with bit 7 set when dim, then the LCD lines one after
        /// the other as ASCII, space filled to 80 characters.
        /// </summary>
        public void Refresh()
        {
            byte[] image = new byte[REFRESH_SIZE];
            image[0] = (byte)PortID;
            image[1] = (byte)ModuleStatus;
            for (int i = 0; i < ColorButtons.Count && i < MAX_BUTTONS; i++)
            {
                ColorButton button = (ColorButton)ColorButtons[i];
                image[2 + i * 2] = (byte)button.Color;
                image[3 + i * 2] = (byte)(button.AltColor & 0x7F | (button.Dim ? 0x80 : 0));
            }
            string text = fitLine(string.Concat(displayLines), DISPLAY_CHARS);
            Encoding.ASCII.GetBytes(text, 0, DISPLAY_CHARS, image, 2 + MAX_BUTTONS * 2);
            refreshImage = image;
        }

        /// <summary>
        /// The module type a console reports (and is configured with) for this kind of segment.
        /// </summary>
        public PortStatus ModuleStatus
        {
            get
            {
                if (Type == SegmentType.Segment2x8)
                    return PortStatus.Mod_2x8D;
                else if (Type == SegmentType.Segment4x4)
                    return PortStatus.Mod_4x4D;
                else if (Type == SegmentType.Encoder)
                    return PortStatus.Mod_EncAnalogD;
                return PortStatus.Disabled;
            }
        }

        private static string fitLine(string text, int width)
        {
            if (text == null)
                text = string.Empty;
            return text.Length > width ? text.Substring(0, width) : text.PadRight(width);
        }
    }

    /// <summary>
    /// Two rows of eight colour buttons under a two line, 40 character LCD.
    /// </summary>
    public class Segment2x8CD : Segment
    {
        public Segment2x8CD(int portID)
            : base(portID, SegmentType.Segment2x8)
        {
        }
    }

    /// <summary>
    /// A 4x4 keypad of colour buttons beside a four line, 20 character LCD.
    /// </summary>
    public class Segment4x4CD : Segment
    {
        public Segment4x4CD(int portID)
            : base(portID, SegmentType.Segment4x4)
        {
        }
    }

    /// <summary>
    /// Four rotary encoders (controls 0xE0-0xE3), joystick and T-bar under a two line LCD.
    /// </summary>
    public class SegmentEncoder : Segment
    {
        public SegmentEncoder(int portID)
            : base(portID, SegmentType.Encoder)
        {
        }
    }
}
