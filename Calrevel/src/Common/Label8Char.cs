using System;

namespace Calrevel.Common
{
    /// <summary>
    /// Provided for Ross Video based signals to help prepare labels for their devices - 4 characters per line for two lines
    /// </summary>
    public class Label8Char
    {
        /// <summary>
        /// returns the first (assumed) 4 character string to the left of the first space or '|' - no padding
        /// </summary>
        public static string Line1FromLabel(string label)
        {
            if (label == null || label == string.Empty)
                return string.Empty;

            char[] c = { ' ', '|' };

            // A count of 2 means only the first space or '|' splits; later separators stay in the
            // second part, e.g. "CAM1 WIDE|A" gives "CAM1" and "WIDE|A".
            string[] a = label.Split(c, 2);

            for (int i = 0; i < a.Length; i++)
            {
                a[i] = a[i].Trim();
            }

            if (a.Length >= 1)
            {
                // Line 1 is cut to four characters, so "CAMERA 1" gives "CAME".
                if (a[0].Length >= 4)
                    return a[0].Substring(0, 4);
                else if(a[0].Length > 0)
                    return a[0];
                return string.Empty.PadRight(5, ' ');
            }

            return string.Empty.PadRight(5, ' ');
        }
        /// <summary>
        /// returns the (assumed 4 character) text that is after the first instance of a space or '|' - no padding
        /// </summary>
        public static string Line2FromLabel(string label)
        {
            if (label == null || label == string.Empty)
                return string.Empty;

            char[] c = { ' ', '|' };

            try
            {
                string[] a = label.Split(c, 2);
                
                if (a.Length >= 2)
                {
                    // The second part is returned without trimming or cutting, so "CAM1 LONGNAME"
                    // gives "LONGNAME".
                    return a[1];
                }
                else if (a.Length == 1)
                {
                    // With no separator, line 2 is characters five to eight: "CAMERA12" gives
                    // "RA12", and "CAMERA" is padded to "CAMERA  " giving "RA  ".
                    if (a[0].Length >= 8)
                        return a[0].Substring(4, 4);
                    else if (a[0].Length > 4)
                        return a[0].PadRight(8, ' ').Substring(4, 4);

                    return string.Empty.PadRight(5, ' '); 
                }

                return string.Empty.PadRight(5, ' ');
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
