/*
 * Holds a keyframe animation as an ordered keyframe list plus interpolation types, a loop flag and
 * a holdoff value. NextFrame, NextNextFrame and PrevFrame step keyframe indices, wrapping to the
 * start or end only when IsLoop is set. GetPathPoints samples positions by calling
 * Transforms.Transform on a scratch layer. GetKeyFrameRects applies each keyframe to a pixel-space
 * layer to get its rectangle. CopyFrom backs both the copy constructor and Clone, and Equals
 * compares every field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;

using FENVAVEL.Drawing;



namespace Calrevel.Common
{
    [Serializable]
    public class Effect : IIdentifiable<int>, ICloneable<Effect>, IDisposable
    {
        public void Dispose()
        {
        }
        /// <summary>
        /// Defaults to -1 until a constructor or CopyFrom sets it.
        /// </summary>
        public int Id { get; set; } = -1;
        public string Name = string.Empty;
        public List<KeyFrame> KeyFrames = new List<KeyFrame>();
        public CalcType MotionType = CalcType.Hermite;
        public CalcType SpeedType = CalcType.Bezier;
        public CalcType ParamType = CalcType.Linear;
        public bool IsLoop = false;
        public int Holdoff = 0;
        public Effect()
        {
        }

        public Effect(int id)
        {
            Id = id;
        }

        public Effect(Effect effect)
        {
            CopyFrom(effect);
        }

        public void CopyFrom(Effect effect)
        {
            this.Id = effect.Id;
            this.Name = effect.Name;
            this.MotionType = effect.MotionType;
            this.SpeedType = effect.SpeedType;
            this.ParamType = effect.ParamType;
            this.IsLoop = effect.IsLoop;
            this.Holdoff = effect.Holdoff;
            // The list is cleared first so copying into an existing effect replaces its keyframes
            // instead of appending to them.
            KeyFrames.Clear();
            foreach (KeyFrame kf in effect.KeyFrames)
            {
                // Each keyframe is added through its own Clone, not by sharing the source's
                // instance.
                KeyFrames.Add(kf.Clone());
            }
        }
        public int TotalDuration
        {
            get
            {
                // Sums every keyframe's Duration, so an empty list gives 0.
                int ms = 0;
                foreach (KeyFrame frame in KeyFrames)
                {
                    ms += frame.Duration;
                }
                return ms;
            }
        }

        public int NextFrame(int nCur)
        {
            // At the last index the result depends on IsLoop: it wraps to 0 when looping and stays
            // put otherwise.
            if (nCur < KeyFrames.Count - 1)
            {
                return nCur + 1;
            }
            else
            {
                if (IsLoop)
                {
                    return 0;
                }
                else
                {
                    return nCur;
                }
            }
        }

        public int NextNextFrame(int nCur)
        {
            // With Count 4 and IsLoop set, index 2 gives 0 and index 3 gives 1. Without looping,
            // both give 3.
            if (nCur + 2 <= KeyFrames.Count - 1)
                return nCur + 2;
            else if (nCur + 1 == KeyFrames.Count - 1)
            {
                if (IsLoop)
                    return 0;
                else
                    return nCur + 1;
            }
            else if (nCur == KeyFrames.Count - 1)
            {
                if (IsLoop)
                    return 1;
                else
                    return nCur;
            }
            else
                return nCur;
        }
        public int PrevFrame(int nCur)
        {
            // Index 0 wraps to the last index only when looping.
            if (nCur == 0)
            {
                if (IsLoop)
                {
                    return KeyFrames.Count - 1;
                }
                else
                {
                    return nCur;
                }
            }
            else
            {
                return nCur - 1;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public List<Point> GetPathPoints()
        {
            LayerBase layer = new LayerBase(0);
            List<Point> pts = new List<Point>();
            int count = KeyFrames.Count;
            // Without looping, the last keyframe's duration is not sampled. With an empty list
            // this makes count -1, and the result is empty.
            if (!IsLoop)
                count -= 1;
            int nTotalDur = 0;
            foreach (KeyFrame kf in KeyFrames)
                nTotalDur += kf.Duration;
            // Used below as the time step, so larger totals get coarser steps. A 1000 total gives
            // a step of 6, which is about 167 samples overall.
            int nSlices = (nTotalDur / 200) + 1;
            for (int i = 0; i < count; i++)
            {
                KeyFrame kf = KeyFrames[i];
                for (int t = 0; t < kf.Duration; t += nSlices)
                {
                    // The one layer is reused: each call overwrites its keyframe, and the position
                    // is read back right away.
                    Transforms.Transform(this, layer, i, t);
                    pts.Add(new Point(layer.KeyFrame.HPos, layer.KeyFrame.VPos));
                }
            }
            return pts;
        }

        public List<RectangleI> GetKeyFrameRects(PixelSpace ps)
        {
            LayerBase layer = new LayerBase(0);
            // The pixel space is applied once, before the loop, so every rectangle is measured in
            // the same space.
            layer.ApplyPixelSpace(ps);

            List<RectangleI> rects = new List<RectangleI>();
            // Gives one rectangle per keyframe, in list order.
            foreach (KeyFrame kf in this.KeyFrames)
            {
                layer.ApplyKeyFrame(kf);
                rects.Add(layer.GetAbsoluteRectangle());
            }
            return rects;
        }

        public override bool Equals(object obj)
        {

            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a plain Effect.
            if (obj == null || GetType() != obj.GetType())
                return false;
            else
            {
                Effect eff = (Effect)obj;
                if (Holdoff != eff.Holdoff)
                    return false;
                else if (Id != eff.Id)
                    return false;
                else if (IsLoop != eff.IsLoop)
                    return false;
                else if (KeyFrames.Count != eff.KeyFrames.Count)
                    return false;
                else
                {
                    // Keyframes are compared pairwise by position, so the same keyframes in a
                    // different order are unequal.
                    for (int i = 0; i < KeyFrames.Count; i++)
                    {
                        if (!KeyFrames[i].Equals(eff.KeyFrames[i]))
                            return false;
                    }
                    if (MotionType != eff.MotionType)
                        return false;
                    else if (Name != eff.Name)
                        return false;
                    else if (ParamType != eff.ParamType)
                        return false;
                    else if (SpeedType != eff.SpeedType)
                        return false;
                    else if (TotalDuration != eff.TotalDuration)
                        return false;
                    else
                        return true;
                }
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public Effect Clone()
        {
            // Goes through the copy constructor, which gives the copy the same Id.
            return new Effect(this);
        }
    }
}
