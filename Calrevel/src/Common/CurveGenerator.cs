/*
 * Builds ushort lookup tables for blend curves. Each index below the blend or curve size maps a
 * position between 0 and 1 through a Bezier, gamma or velocity transform and rounds the result;
 * indexes past that size are filled with 1024.
 */
using System;
using FENVAVEL.Data;
using Calrevel.Drawing;

namespace Calrevel.Common
{
    [Obsolete]
    public class CurveGenerator
    {
		public static ushort[] GetCurveTable(BlendCalculationType calcType, int tableSize, int blendSize, float gamma, float bezier1, float bezier2, float velocity1, float velocity2, bool blend)
        {
            var table = new ushort[tableSize];
            float a;
		    const float knightMax = 1024.0f;
            float calc = 0.0f;

            for (int i = 0; i < tableSize; i++)
            {
                // With blend, a runs from 0 toward 1 across blendSize entries; without blend, a =
                // i/tableSize. Example: tableSize 8, blendSize 4 and no blend give a = 0, 0.125,
                // 0.25, 0.375, then 1024 for indexes 4 to 7. An unmatched calcType reuses the
                // previous calc, which starts at 0.
                if (i < blendSize)
                {
                    if (blend)
                        a = (float)i / blendSize; // done this way due to alignment to 0 / 1
                    else
                        a = (float)i / tableSize; // no blend, based on table size ratio

                    if (calcType == BlendCalculationType.Bezier)
                    {
                        calc = Drawing.Transforms.Bezier(a, 0.0f, bezier1 * knightMax, bezier2 * knightMax, knightMax);
                    }
                    else if (calcType == BlendCalculationType.Gamma)
                    {
						if (blend)
						{
							// The blended gamma curve is mirrored: the transform runs on 1-a and
							// its result is subtracted from 1023.
							calc = 1023.0f - Drawing.Transforms.Gamma(1.0f - a, gamma, 1023.0f);
						}
						else
						{
							calc = (float)Drawing.Transforms.Gamma(a, gamma, 1023.0f);
						}
                    }
                    else if (calcType == BlendCalculationType.Velocity)
                    {
                        calc = 1023.0f - (float)Drawing.Transforms.Velocity(1.0f - a, velocity1, velocity2, 0.0f, 1023.0f, tableSize);
                    }
                }
                else
                {
                    calc = (float)knightMax;
                }

                table[i] = (ushort)Math.Round(calc);
            }

            return table;
        }

		public static ushort[] GetVelocityTable(int tableSize, int curveSize, float velocity1, float velocity2, bool round, bool bits8)
		{
			ushort[] table = new ushort[tableSize];
			float a, calc;

			for (int i = 0; i < tableSize; i++)
			{
				// Velocity is mirrored as in the blend table, while tableSize rather than
				// curveSize is passed to the transform.
				if (i < curveSize)
				{
					a = (float)i / curveSize;
					calc = 1023.0f - (float)Drawing.Transforms.Velocity(1.0f - a, velocity1, velocity2, 0.0f, 1023.0f, tableSize);
				}
				else
				{
					calc = 1024.0f;
				}

				// Only the low byte is kept, so the 1024 fill becomes 0 and 1023 becomes 255.
				if (bits8)
					table[i] = (ushort)(((ushort) Math.Round(calc)) & 0xFF);
				else
					table[i] = (ushort) Math.Round(calc);
			}

            return table;
		}
	}
}
