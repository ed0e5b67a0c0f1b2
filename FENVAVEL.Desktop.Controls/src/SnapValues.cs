/*
 * Holds an X/Y pair and records, per coordinate, whether a setter actually changed its value.
 * Assigning an equal value leaves the matching flag untouched. Only the constructor or a direct
 * assignment to the flag clears it.
 */
namespace FENVAVEL.Desktop.Controls
{
    public struct SnapValues
    {
        double x;
        public bool XChanged { get; set; }

        public double X
        {
            get { return x; }
            set
            {
                if (x != value)
                {
                    x = value;
                    XChanged = true;
                }
            }
        }

        double y;
        public bool YChanged { get; set; }

        public double Y
        {
            get { return y; }
            set
            {
                if (y != value)
                {
                    y = value;
                    YChanged = true;
                }
            }
        }

        public bool ValuesChanged
        {
            get { return XChanged || YChanged; }
        }
        /// <summary>
        /// Writes the fields directly instead of using the setters, so a new value starts with both
        /// flags false.
        /// </summary>
        public SnapValues(double xValue, double yValue)
        {
            x = xValue;
            y = yValue;
            XChanged = false;
            YChanged = false;
        }
    }
}
