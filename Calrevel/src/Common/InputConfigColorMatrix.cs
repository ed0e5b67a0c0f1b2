/*
 * Computes the nine 16-bit coefficients of an input's 3x3 color matrix from its color space and
 * its hue, saturation and contrast levels. Calc chooses two constant sets by color space and
 * combines them into each entry. In each entry, hue rotation and saturation act only on the cosine
 * and sine terms, and contrast scales the whole value. Each result is scaled by 1024, rounded,
 * clamped to the signed 16-bit range and stored as a two's-complement ushort. The fields stay zero
 * until Calc runs, and a null config leaves them unchanged.
 */
using System;
using FENVAVEL.Data;

namespace Calrevel.Common;

[Serializable]
public class InputConfigColorMatrix
{
    /// <summary>
    /// Each field is written once by Calc from one of the nine expressions and holds a signed value
    /// in two's-complement form.
    /// </summary>
    public ushort HardwareCFxr;
    public ushort HardwareCFxg;
    public ushort HardwareCFxb;
    public ushort HardwareCFyr;
    public ushort HardwareCFyg;
    public ushort HardwareCFyb;
    public ushort HardwareCFzr;
    public ushort HardwareCFzg;
    public ushort HardwareCFzb;

    public InputConfigColorMatrix()
    {
    }

    public void Calc(InputConfig config)
    {
        if (config == null) 
            return;
        // a, b and c scale each row so that 1.0 becomes 1024; d, e and f are unit multipliers for
        // the rows.
        ushort a = 1024;
        ushort b = 1024;
        ushort c = 1024;
        float d = 1f;
        float e = 1f;
        float f = 1f;
        float g;
        float h;
        float i;
        float k;
        float l;
        float m;
        float n;
        float o;
        float p;
        // This first set is chosen only for BT709; every other color space uses g = l = p = 1 with
        // the rest zero.
        if (config.ColorSpace == ColorSpace.BT709)
        {
            h = 0.072f;
            l = 0.715f;
            o = 0.213f;
            g = 0.511f;
            k = -0.394f;
            n = -0.117f;
            i = -0.047f;
            m = -0.464f;
            p = 0.511f;
        }
        else
        {
            h = 0.0f;
            l = 1f;
            o = 0.0f;
            g = 1f;
            k = 0.0f;
            n = 0.0f;
            i = 0.0f;
            m = 0.0f;
            p = 1f;
        }
        float r;
        float s;
        float t;
        float v;
        float x;
        float y;
        float z;
        float ar;
        float @as;
        // This second set is shared by BT709 and StudioSD; every other color space gets the
        // alternative constants below.
        if (config.ColorSpace == ColorSpace.BT709 || config.ColorSpace == ColorSpace.StudioSD)
        {
            r = 0.0f;
            v = 1f;
            z = 1.54f;
            s = -0.183f;
            x = 1f;
            ar = -0.459f;
            t = 1.816f;
            y = 1f;
            @as = 0.0f;
        }
        else
        {
            r = 0.0f;
            v = 1f;
            z = 1.371f;
            s = -0.336f;
            x = 1f;
            ar = -0.698f;
            t = 1.732f;
            y = 1f;
            @as = 0.0f;
        }
        var colorLevels = config.Levels;
        // Hue arrives in degrees and is converted to radians, so 90 becomes about 1.5708. With
        // saturation 0, every cosine and sine term vanishes and an entry reduces to contrast times
        // its fixed term, such as h * v.
        float bi = (float)(colorLevels.Hue * Math.PI / 180.0);
        float bp = colorLevels.Saturation;
        float bs = colorLevels.Contrast;
        // Worked case, using neither BT709 nor StudioSD, with hue 0, saturation 1 and contrast 1.
        // Here by = 0 and cd = l * v = 1, giving 1024 for HardwareCFyr. ct = g * s = -0.336, which
        // scales to -344.06, rounds to -344 and is stored as 65192.
        float by = (float)(bs * d * ((g * r + i * z) * Math.Cos(bi) * bp + h * v + (i * r - g * z) * Math.Sin(bi) * bp));
        float cd = (float)(bs * e * ((k * r + m * z) * Math.Cos(bi) * bp + l * v + (m * r - k * z) * Math.Sin(bi) * bp));
        float cp = (float)(bs * f * ((n * r + p * z) * Math.Cos(bi) * bp + o * v + (p * r - n * z) * Math.Sin(bi) * bp));
        float ct = (float)(bs * d * ((g * s + i * ar) * Math.Cos(bi) * bp + h * x + (i * s - g * ar) * Math.Sin(bi) * bp));
        float de = (float)(bs * e * ((k * s + m * ar) * Math.Cos(bi) * bp + l * x + (m * s - k * ar) * Math.Sin(bi) * bp));
        float @do = (float)(bs * f * ((n * s + p * ar) * Math.Cos(bi) * bp + o * x + (p * s - n * ar) * Math.Sin(bi) * bp));
        float es = (float)(bs * d * ((g * t + i * @as) * Math.Cos(bi) * bp + h * y + (i * t - g * @as) * Math.Sin(bi) * bp));
        float ex = (float)(bs * e * ((k * t + m * @as) * Math.Cos(bi) * bp + l * y + (m * t - k * @as) * Math.Sin(bi) * bp));
        float ic = (float)(bs * f * ((n * t + p * @as) * Math.Cos(bi) * bp + o * y + (p * t - n * @as) * Math.Sin(bi) * bp));
        // Math.Round with no mode rounds halves to even, so 2.5 gives 2 and 3.5 gives 4 before
        // encoding.
        HardwareCFxr = unSign((int)Math.Round(by * (double)a));
        HardwareCFyr = unSign((int)Math.Round(cd * (double)b));
        HardwareCFzr = unSign((int)Math.Round(cp * (double)c));
        HardwareCFxg = unSign((int)Math.Round(ct * (double)a));
        HardwareCFyg = unSign((int)Math.Round(de * (double)b));
        HardwareCFzg = unSign((int)Math.Round(@do * (double)c));
        HardwareCFxb = unSign((int)Math.Round(es * (double)a));
        HardwareCFyb = unSign((int)Math.Round(ex * (double)b));
        HardwareCFzb = unSign((int)Math.Round(ic * (double)c));
    }

    /// <summary>
    /// Converting a negative number into a twos complement, while taking into account the decimal point on the value
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    private ushort unSign(int val)
    {
        // Out-of-range values saturate: 40000 becomes 32767 and -40000 becomes -32768, which is
        // stored as 32768. In range, -1 is stored as 65535.
        var clamped = val;
        if (clamped > 32767)
            clamped = 32767;
        else if (clamped < -32768)
            clamped = -32768;
        if (clamped < 0)
            return (ushort)(65536 + clamped);
        return (ushort)clamped;
    }
}
