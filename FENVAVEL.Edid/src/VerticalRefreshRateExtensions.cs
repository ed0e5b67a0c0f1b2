/*
 * Turns a VerticalRefreshRate member into a float by parsing its name with the FR_ prefix removed
 * and underscores changed to decimal points, using invariant culture.
 */
using System;
using System.Globalization;

namespace FENVAVEL.Edid
{
    public static class VerticalRefreshRateExtensions
    {
        public static float ToSingle(this VerticalRefreshRate refreshRate)
        {
            return Single.Parse(refreshRate.ToString().Replace("FR_", string.Empty).Replace('_', '.'), CultureInfo.InvariantCulture);
        }
    }
}
