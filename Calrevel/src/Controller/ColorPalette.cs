/*
 * Holds a serializable list of display colors and darkens colors by a stored factor. Colors can be
 * read or written by position, by a PaletteColors entry or by a RegTypes value, and every lookup
 * ends at the same position rules: past the end reads as Black and a write is dropped. DimColor
 * uses only the dim factor, never the list.
 */
using FENVAVEL.Drawing;
using System.Collections.Generic;
using Calrevel.Common;

namespace Calrevel.Controller
{
    [System.Serializable]
    public class ColorPalette
    {
        /// <summary>
        /// Not range-checked; DimColor divides it by 255, so 255 leaves colors unchanged and
        /// smaller values darken them.
        /// </summary>
        public int DimFactor
        {
            get { return dimFactor; }
            set { dimFactor = value; }
        }
        /// <summary>
        /// A color's position in this list is its palette slot, and the PaletteColors indexer casts
        /// its enum straight to that position.
        /// </summary>
        List<Color> colors = new List<Color>();
        /// <summary>
        /// The constructor overwrites this initializer in both branches.
        /// </summary>
        int dimFactor = 60;

        #region Local Functions
        
        /// <summary>
        /// The console flag sets only the dim factor, 60 when true and 200 otherwise. Both branches
        /// insert the same seventeen colors at positions 0 through 16, so any PaletteColors value
        /// numbered 17 or more reads as Black.
        /// </summary>
        public ColorPalette(bool console)
        {
            if (console)
            {
                dimFactor = 60;
                colors.Insert(0, Color.Black);
                colors.Insert(1, Color.FromArgb(0, 0, 73));
                colors.Insert(2, Color.FromArgb(91, 0, 0));
                colors.Insert(3, Color.FromArgb(120, 42, 0));
                colors.Insert(4, Color.FromArgb(97, 0, 97));
                colors.Insert(5, Color.FromArgb(0, 54, 0));
                colors.Insert(6, Color.FromArgb(119, 16, 0));
                colors.Insert(7, Color.FromArgb(0, 128, 0));
                colors.Insert(8, Color.FromArgb(154, 205, 50));
                colors.Insert(9, Color.FromArgb(178, 34, 34));
                colors.Insert(10, Color.FromArgb(93, 59, 0));
                colors.Insert(11, Color.FromArgb(0, 0, 92));
                colors.Insert(12, Color.FromArgb(0, 90, 90));
                colors.Insert(13, Color.FromArgb(0, 0, 92));
                colors.Insert(14, Color.FromArgb(50, 50, 50));
                colors.Insert(15, Color.FromArgb(0, 55, 0));
                colors.Insert(16, Color.Gray);

            }
            else
            {
                dimFactor = 200;
                colors.Insert(0, Color.Black);
                colors.Insert(1, Color.FromArgb(0, 0, 73));
                colors.Insert(2, Color.FromArgb(91, 0, 0));
                colors.Insert(3, Color.FromArgb(120, 42, 0));
                colors.Insert(4, Color.FromArgb(97, 0, 97));
                colors.Insert(5, Color.FromArgb(0, 54, 0));
                colors.Insert(6, Color.FromArgb(119, 16, 0));
                colors.Insert(7, Color.FromArgb(0, 128, 0));
                colors.Insert(8, Color.FromArgb(154, 205, 50));
                colors.Insert(9, Color.FromArgb(178, 34, 34));
                colors.Insert(10, Color.FromArgb(93, 59, 0));
                colors.Insert(11, Color.FromArgb(0, 0, 92));
                colors.Insert(12, Color.FromArgb(0, 90, 90));
                colors.Insert(13, Color.FromArgb(0, 0, 92));
                colors.Insert(14, Color.FromArgb(50, 50, 50));
                colors.Insert(15, Color.FromArgb(0, 55, 0));
                colors.Insert(16, Color.Gray);
            }
            
        }
        #endregion



        /// <summary>
        /// A list of the colors.
        /// </summary>
        public List<Color> Colors
        {
            get { return colors; }
            // Replacing the list changes which slots the indexers accept, because their bounds
            // come from its Count.
            set { colors = value; }
        }

        public Color this[int index]
        {
            get
            { 
                // Only the upper bound is checked: a negative index reaches the List and throws
                // ArgumentOutOfRangeException.
                if(index>=colors.Count)
                {
                    return Color.Black;
                }
                return colors[index]; 
            }
            set
            {
                // Writes past the end are ignored rather than growing the list.
                if (index >= colors.Count)
                {
                    return;
                }
                colors[index] = value;
            }
        }

        public Color this[PaletteColors color]
        {
            get
            {
                // The enum's underlying number is the position, so this follows the integer
                // indexer's rules.
                if ((int)color >= colors.Count)
                {
                    return Color.Black;
                }
                return colors[(int)color];
            }
            set
            {
                if ((int)color >= colors.Count)
                {
                    return;
                }
                colors[(int)color] = value;
            }
        }

        /// <summary>
        /// Seven RegTypes values map to palette slots, and CmdKey uses the CmdKeys slot.
        /// </summary>
        public Color this[RegTypes regType]
        {
            get
            {
                if (regType == RegTypes.CmdKey)
                {
                    return this[PaletteColors.CmdKeys];
                }
                else if (regType == RegTypes.DDR)
                {
                    return this[PaletteColors.DDR];
                }
                else if (regType == RegTypes.Effect)
                {
                    return this[PaletteColors.Effect];
                }
                else if (regType == RegTypes.FuncKey)
                {
                    return this[PaletteColors.FuncKey];
                }
                else if (regType == RegTypes.Source)
                {
                    return this[PaletteColors.Source];
                }
                else if (regType == RegTypes.Still)
                {
                    return this[PaletteColors.Still];
                }
                else if (regType == RegTypes.Treat)
                {
                    return this[PaletteColors.Treat];
                }
                // Any other RegTypes value reads as Black.
                return Color.Black;
            }
            set
            {
                // Unmapped RegTypes values match no branch, so the assignment is dropped.
                if (regType == RegTypes.CmdKey)
                {
                    this[PaletteColors.CmdKeys] = value;
                }
                else if (regType == RegTypes.DDR)
                {
                    this[PaletteColors.DDR] = value;
                }
                else if (regType == RegTypes.Effect)
                {
                    this[PaletteColors.Effect] = value;
                }
                else if (regType == RegTypes.FuncKey)
                {
                    this[PaletteColors.FuncKey] = value;
                }
                else if (regType == RegTypes.Source)
                {
                    this[PaletteColors.Source] = value;
                }
                else if (regType == RegTypes.Still)
                {
                    this[PaletteColors.Still] = value;
                }
                else if (regType == RegTypes.Treat)
                {
                    this[PaletteColors.Treat] = value;
                }
            }
        }



        public Color DimColor(Color color)
        {
            // Example: 60 / 255 ≈ 0.235, so a red channel of 200 becomes 47 once the byte cast
            // truncates 47.06.
            float dim = (float)dimFactor / 255;
            byte red = (byte)(color.R * dim);
            byte green = (byte)(color.G * dim);
            byte blue = (byte)(color.B * dim);

            // Only the three channels are passed, so the input color's alpha is not carried into
            // the result.
            return Color.FromArgb(red, green, blue);
        }
    }
}
