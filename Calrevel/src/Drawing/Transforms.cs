/*
 * Provides interpolation curves that map a parameter t, normally 0 to 1, to a value: cubic Bezier,
 * tension-continuity-bias Hermite, linear, ease, trapezoidal-velocity motion and two gamma curves.
 * They share no state, so they can be called in any order.
 */
using System;

namespace Calrevel.Drawing
{
    /// <summary>
    /// A helper class for functions to transform values.
    /// </summary>
    public class Transforms
    {
        /// <summary>
        /// Bernstein form: t = 0 gives p0, t = 1 gives p3, and t = 0.5 gives (p0 + 3p1 + 3p2 + p3)
        /// / 8.
        /// </summary>
        public static float Bezier(float t, float p0, float p1, float p2, float p3)
        {
            return (float)(((1 - t) * (1 - t) * (1 - t) * p0) +
                   ((3f) * (1 - t) * (1 - t) * t * p1) +
                   ((3f) * (1 - t) * t * t * p2) +
                   (t * t * t * p3));
        }

        /// <summary>
        /// Runs from p1 to p2, and p0 and p3 only shape the tangents; with ten, cont and bias at 0,
        /// h1 reduces to (p2 - p0) / 2.
        /// </summary>
        public static float Hermite(float t, float ten, float cont, float bias, float p0, float p1, float p2, float p3)
        {
            float h1, h2;

            float tt = (float)(t * t);
            float ttt = (float)(tt * t);

            h1 = ((p1 - p0) * (1f + bias) * (1f - ten) * (1f - cont)) / 2f;
            h1 = h1 + ((p2 - p1) * (1f - bias) * (1f - ten) * (1f + cont)) / 2f;
            h2 = ((p2 - p1) * (1f + bias) * (1f - ten) * (1f + cont)) / 2f;
            h2 = h2 + ((p3 - p2) * (1f - bias) * (1f - ten) * (1f - cont)) / 2f;

            float s0 = (2f) * ttt - (3f) * tt + 1f;     //calculate basis function 1
            float s1 = ttt - (2f) * tt + t;             //calculate basis function 2
            float s2 = ttt - tt;                        //calculate basis function 3
            float s3 = (-2f) * ttt + (3f) * tt;         //calculate basis function 4

            float result = (s0 * p1) + (s1 * h1) + (s2 * h2) + (s3 * p2);
            return result;
        }

        /// <summary>
        /// t is not clamped, so values outside 0..1 extrapolate; p1 = 10, p2 = 30 and t = 0.25 give
        /// 15.
        /// </summary>
        public static float Linear(float t, float p1, float p2)
        {
            float result = p2 - p1;
            result *= t;
            return result + p1;
        }

        /// <summary>
        /// Speeds up over the first a of t, holds a constant slope, then slows over the last b;
        /// scale makes t = 1 give 1. With a = b = 0.2, scale is 0.625 and t = 0.5 gives 0.5.
        /// </summary>
        public static float Ease(float t, float a, float b)
        {
            float scale;

            float sum = a + b;
            if (sum == 0f) return t;
            // Overlapping ramps are rescaled so that a + b becomes 1.
            if (sum > 1f)
            {
                a /= sum;
                b /= sum;
            }
            scale = 1 / (2 - a - b);
            if (t < a)
            {
                return scale / a * t * t;
            }
            else
            {
                if (t <= 1d - b)
                {
                    return scale * (2 * t - a);
                }
                else
                {
                    t = 1f - t;
                    return 1f - scale / b * t * t;
                }
            }
        }

        public static float Velocity(float t, float acc, float dcc, float start, float end, int duration)
        {
            // acceleration and deceleration, and the sums (percentages) of each
            float acct = (duration * acc);
            float dcct = (duration * dcc);
            float fltt = (duration - acct - dcct);

            // distance from start to end
            float distance = (end - start);

            // Peak speed makes the area of the speed trapezoid equal distance. Example: duration
            // 10, acc = dcc = 0.2 and 0 to 8 give velocity 1; t = 0.5 rounds to step 5, which
            // gives 1 * (5 - 2) + 1 = 4.
            var velocity = distance / ((((acct) / 2) + (dcct / 2) + fltt));

            float acc_acceleration = acct == 0f ? 0f : (float)(velocity / (acct));

            float dec_acceleration = dcct == 0f ? 0f : (float)(velocity / (dcct));

            float acc_distance = (float)(0.5 * acc_acceleration * Math.Pow(acct, 2));

            float dec_distance = (float)(0.5 * dec_acceleration * Math.Pow(dcct, 2));

            float flt_distance = (float)(distance - (acc_distance + dec_distance));

            int current_time = (int)Math.Round(t * duration);

            float result;

            if (current_time < acct)
            {
                result = (float)(0.5f * acc_acceleration * Math.Pow(current_time, 2));
            }
            else if (current_time < acct + fltt)
            {
                result = (velocity) * (current_time - acct) + (float)acc_distance;
            }
            else
            {
                // Measured back from the end, so it reaches exactly distance when current_time
                // equals duration.
                result = (float)(0.5f * dec_acceleration * Math.Pow((duration - current_time), 2));
                result = distance - result;
            }

            return start + result;
        }

        public static float Gamma(float t, float gamma, float start, float end)
        {
            // t scales the span before the power, and start is not added back.
            return (float)Math.Pow((end - start) * t, gamma);
        }

        public static float Gamma(float t, float gamma, float maxValue)
        {
            float alpha = 0.018f;

            // beta is the slope of t^gamma at the 0.018 cut-off. alphaCoeffs is solved so both
            // branches meet at alpha * beta, and betaCoeff makes t = 1 give maxValue.
            float beta = (float)(gamma * (Math.Pow(alpha, gamma - 1)));
            float alphaCoeffs = (alpha * beta - 1) / ((float)Math.Pow(alpha, gamma) - 1);
            float betaCoeff = 1 - alphaCoeffs;

            float data = t * maxValue;
            float result;
            if (data < alpha * maxValue)
            {
                // use slope cut-off
                result = (float)Math.Round(beta * data);
            }
            else
            {
                // use power function
                result = (alphaCoeffs * (float)Math.Pow(t, gamma) + betaCoeff) * maxValue;
            }

            return result;
        }
    }
}
