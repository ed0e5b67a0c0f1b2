using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FENVAVEL.Data
{
    /// <summary>
    /// Contains information relative to blending, both the blend edges and black level compensation.
    /// </summary>
    [Serializable()]
    public class BlendData
    {
        /// <summary>
        /// The black level for the output (0 to 1023)
        /// </summary>
        public int BlackLevel = 0;
        /// <summary>
        /// The blend graphs need to be calculated using some formulas, the following state which calculation to use
        /// </summary>
        public BlendCalculationType BlendCalcType = BlendCalculationType.Gamma;
        /// <summary>
        /// A dictionary containing reference between a location on the screen (top, left, bottom or right) and the information about it's blendings and black level compensation.
        /// </summary>
        /// <remarks>
        /// This allow easy browsing of the data stored in the blend data.
        /// </remarks>
        public Dictionary<BlendEdgeLocation, BlendEdge> Edges = new Dictionary<BlendEdgeLocation, BlendEdge>();
        /// <summary>
        /// Default constructor, initialize the edge dictionary to the default.
        /// </summary>
        public BlendData()
        {
            //create the default edges (normal)
            Edges.Add(BlendEdgeLocation.Left, new BlendEdge(this));
            // Each edge is built with this BlendData as its parent, so its GetBlendControl and
            // SetBlendControl follow this object's BlendCalcType instead of falling back to Gamma.
            Edges.Add(BlendEdgeLocation.Right, new BlendEdge(this));
            Edges.Add(BlendEdgeLocation.Top, new BlendEdge(this));
            Edges.Add(BlendEdgeLocation.Bottom, new BlendEdge(this));
            Top.BlacklevelEnabled = false;
            Bottom.BlacklevelEnabled = false;
        }
        /// <summary>
        /// Returns or sets the top edge data for blending
        /// </summary>
        /// <remarks>
        /// This is just a shortcut for the Edges dictionary
        /// </remarks>
        public BlendEdge Top
        {
            // The getter returns null if the Top key has been removed from the public Edges
            // dictionary. The setter stores the given instance as is, so an edge not built with
            // this BlendData as parent will ignore BlendCalcType in GetBlendControl.
            get { return GetEdgeFromLocation(BlendEdgeLocation.Top); }
            set { SetEdgeForLocation(BlendEdgeLocation.Top, value); }
        }
        /// <summary>
        /// Returns or sets the left edge data for blending
        /// </summary>
        /// <remarks>
        /// This is just a shortcut for the Edges dictionary
        /// </remarks>
        public BlendEdge Left
        {
            get { return GetEdgeFromLocation(BlendEdgeLocation.Left); }
            set { SetEdgeForLocation(BlendEdgeLocation.Left, value); }
        }
        /// <summary>
        /// Returns or sets the bottom edge data for blending
        /// </summary>
        /// <remarks>
        /// This is just a shortcut for the Edges dictionary
        /// </remarks>
        public BlendEdge Bottom
        {
            get { return GetEdgeFromLocation(BlendEdgeLocation.Bottom); }
            set { SetEdgeForLocation(BlendEdgeLocation.Bottom, value); }
        }
        /// <summary>
        /// Returns or sets the right edge data for blending
        /// </summary>
        /// <remarks>
        /// This is just a shortcut for the Edges dictionary
        /// </remarks>
        public BlendEdge Right
        {
            get { return GetEdgeFromLocation(BlendEdgeLocation.Right); }
            set { SetEdgeForLocation(BlendEdgeLocation.Right, value); }
        }
        /// <summary>
        /// Modify the velocity control variables for each blend edge to make sure they are in bound (between 0 and 1) and will have no effect on the ramp shape (no negative slope).
        /// </summary>
        public void ForceValid()
        {
            // This visits every value in Edges, including any extra entries, and expects none of
            // them to be null.
            foreach (BlendEdge edge in Edges.Values)
                edge.ForceValid();
        }

        /// <summary>
        ///  <see cref="BlendEdge.BlendEnabled"/>
        /// </summary>
        /// <remarks>
        /// False by default
        /// </remarks>
        public void DisableBlends()
        {
            foreach (BlendEdge edge in Edges.Values)
                edge.BlendEnabled = false;
        }

        /// <summary>
        /// <see cref="BlendData.BlackLevel"/> and <see cref="BlendEdge.BlacklevelEnabled"/>
        /// </summary>
        /// <remarks>
        /// BlackLevel is set to 0 and BlacklevelEnabled to false.
        /// </remarks>
        public void DisableBlc()
        {
            // Only the flags and the global level are cleared. Each edge keeps its BlcRampStart
            // and BlcRampEnd, so enabling black level again brings back the previous ramps.
            BlackLevel = 0;
            foreach (BlendEdge edge in Edges.Values)
                edge.BlacklevelEnabled = false;
        }/// <summary>
         /// Copy the content of a blend to the current one.
         /// </summary>
         /// <param name="src">The input.</param>
        public void CopyFrom(BlendData src)
        {
            // Values are copied into the existing edge instances rather than replacing them, so
            // each edge keeps this object as its parent. A null source edge leaves the matching
            // edge unchanged. A null src, or a missing edge on this object, throws.
            BlackLevel = src.BlackLevel;
            BlendCalcType = src.BlendCalcType;
            Top.CopyFrom(src.Top);
            Left.CopyFrom(src.Left);
            Bottom.CopyFrom(src.Bottom);
            Right.CopyFrom(src.Right);
        }
        /// <summary>
        /// Indicate whether this blend data configuration is equal to another
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if all the values are the same, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            BlendData other = obj as BlendData;
            if (other == null)
                return false;

            // Edges are compared through BlendEdge.Equals, which compares values and ignores the
            // parent reference.
            if ((
                    (BlackLevel != other.BlackLevel) ||
                    (BlendCalcType != other.BlendCalcType) ||
                    (!Top.Equals(other.Top)) ||
                    (!Left.Equals(other.Left)) ||
                    (!Bottom.Equals(other.Bottom)) ||
                    (!Right.Equals(other.Right))))
                return false;

            return true;
        }
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Gets the current settings based on edge location, no rotation.
        /// </summary>
        /// <param name="edge">The edge.</param>
        /// <returns></returns>
        public BlendEdge GetEdge(BlendEdgeLocation edge)
        {
            return GetEdge(edge, RotationMode.Off);
        }
        /// <summary>
        /// Gets the current settings base on edge location and rotation
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public BlendEdge GetEdge(BlendEdgeLocation edge, RotationMode rotation)
        {
            // The rotation maps the requested screen edge to the stored edge. For Rotate90, Top
            // reads Left, Left reads Bottom, Bottom reads Right and Right reads Top.
            if (rotation == RotationMode.Rotate90)
            {
                if (edge == BlendEdgeLocation.Top)
                    return Left;
                else if (edge == BlendEdgeLocation.Left)
                    return Bottom;
                else if (edge == BlendEdgeLocation.Bottom)
                    return Right;
                else
                    return Top;
            }
            // For Rotate180, each edge reads its opposite: Top and Bottom swap, and Left and Right
            // swap.
            if (rotation == RotationMode.Rotate180)
            {
                if (edge == BlendEdgeLocation.Top)
                    return Bottom;
                else if (edge == BlendEdgeLocation.Left)
                    return Right;
                else if (edge == BlendEdgeLocation.Bottom)
                    return Top;
                else
                    return Left;
            }
            // Rotate270 is the inverse of Rotate90. Top reads Right, Left reads Top, Bottom reads
            // Left and Right reads Bottom.
            if (rotation == RotationMode.Rotate270)
            {
                if (edge == BlendEdgeLocation.Top)
                    return Right;
                else if (edge == BlendEdgeLocation.Left)
                    return Top;
                else if (edge == BlendEdgeLocation.Bottom)
                    return Left;
                else
                    return Bottom;
            }

            // Any other RotationMode value takes this unrotated path.
            if (edge == BlendEdgeLocation.Top)
                return Top;
            else if (edge == BlendEdgeLocation.Left)
                return Left;
            else if (edge == BlendEdgeLocation.Bottom)
                return Bottom;

            // Any location that is not Top, Left or Bottom ends here, including values outside the
            // enum.
            return Right;
        }
        /// <summary>
        /// Set the parameters the generic way, by using 2 floating point numbers. It uses to blend calculation type to know how to assign each parameter.
        /// </summary>
        /// <param name="edge">The edge</param>
        /// <param name="param1">The first parameter</param>
        /// <param name="param2">The second parameter</param>
        public void SetBlendParameters(BlendEdgeLocation edge, float param1, float param2)
        {
            // This always uses the unrotated edge.
            var setEdge = GetEdge(edge);

            // An edge is null only if its key was removed from Edges or a null was assigned
            // through a property.
            if (setEdge == null)
                return;

            // Gamma uses only param1, so param2 is ignored. A calculation type without a case
            // leaves the edge unchanged.
            switch (BlendCalcType)
            {
                case BlendCalculationType.Bezier:
                    setEdge.BezierControl1 = param1;
                    setEdge.BezierControl2 = param2;
                    break;
                case BlendCalculationType.Gamma:
                    setEdge.GammaControl1 = param1;
                    break;
                case BlendCalculationType.Velocity:
                    setEdge.VelocityControl1 = param1;
                    setEdge.VelocityControl2 = param2;
                    break;
            }
        }

        /// <summary>
        /// Reads the same parameters that SetBlendParameters writes, also without rotation. It
        /// returns false for a missing edge or an unhandled calculation type, and both outputs then
        /// stay 0. For Gamma, param2 stays 0 even though the result is true.
        /// </summary>
        public bool GetBlendParameters(BlendEdgeLocation edge, out float param1, out float param2)
        {
            param1 = 0;
            param2 = 0;

            var blendEdge = GetEdge(edge);

            if (blendEdge != null)
            {
                switch (BlendCalcType)
                {
                    case BlendCalculationType.Bezier:
                        param1 = blendEdge.BezierControl1;
                        param2 = blendEdge.BezierControl2;
                        return true;
                    case BlendCalculationType.Gamma:
                        param1 = blendEdge.GammaControl1;
                        return true;
                    case BlendCalculationType.Velocity:
                        param1 = blendEdge.VelocityControl1;
                        param2 = blendEdge.VelocityControl2;
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// This function (private) returns a blend edge given a location. If it is not initialized, null will be returned. Can be used to simplify the GetEdge(location) function and the data members{Top, Left, Bottom, Right).
        /// </summary>
        /// <param name="location">Top, Left, Bottom or Right</param>
        /// <returns>The blend edge that is working.</returns>
        private BlendEdge GetEdgeFromLocation(BlendEdgeLocation location)
        {
            // Returns null rather than throwing for a missing key, so Top, Left, Bottom and Right
            // can be null.
            return Edges.ContainsKey(location) ? Edges[location] : null;
        }
        /// <summary>
        /// This function (private) set the blend edge given a location. Can be used to simplify the SetEdge(location) function and the Data members(Top, Left, Bottom, Right)
        /// </summary>
        /// <param name="location"></param>
        /// <param name="newEdge"></param>
        private void SetEdgeForLocation(BlendEdgeLocation location, BlendEdge newEdge)
        {
            // Adding a missing key lets the property setters restore an edge that was removed from
            // Edges.
            if (Edges.ContainsKey(location))
                Edges[location] = newEdge;
            else
                Edges.Add(location, newEdge);
        }
    }
    /// <summary>
    /// The following class handle the blend and black level calculations for a given edge.
    /// </summary>
    /// <remarks>
    /// Each edge needs its own blend calculations that are handled here.
    /// </remarks>
    [Serializable()]
    public class BlendEdge
    {
        /// <summary>
        /// Indicates whether blending is enabled on this edge or not (for exemple, if a display is at the corner, it would not need a blend when talking about right neighbor).
        /// </summary>
        public bool BlendEnabled = false;
        /// <summary>
        /// In the Bezier mode, this parameter indicate the strength of the middle ramp by adjusting the distance of the Bezier control points (range: 0 to 1.0).
        /// </summary>
        public float BezierControl1 = 0.99f;
        /// <summary>
        /// In the Bezier mode, this parameter simply indicate the shifting of the curve from top to bottom (range: 0 to 1.0).
        /// </summary>
        public float BezierControl2 = 0.65f;
        /// <summary>
        /// In the Gamma mode, this parameter control the gamma strength of the blend (range: 2 to 999 - in increment of 0.001).
        /// </summary>
        /// <remarks>
        /// The gamma mode is the best for projectors.
        /// </remarks>
        public float GammaControl1 = 2;
        /// <summary>
        /// In the Velocity mode, this parameter control the shape of the gradient (range: 0 -100, increment of 0.001).
        /// </summary>
        public float VelocityControl1 = 0.15f;
        /// <summary>
        /// In the Velocity mode, this parameter control the shape of the gradient (range: 0-100, increment of 0.001).
        /// </summary>
        public float VelocityControl2 = 0.15f;
        /// <summary>
        /// The size of the blend in pixel.
        /// </summary>
        public int BlendSize = 256;
        /// <summary>
        /// A parameter that indicate if black level compensation at the edges is enabled or not.
        /// </summary>
        public bool BlacklevelEnabled = false;
        /// <summary>
        /// Indicate how far (offset in pixel from the most outter pixel of a screen) the black level compensation start.
        /// </summary>
        public int BlcRampStart = 256;
        /// <summary>
        /// Indicate how far (offset in pixel from the most outter pixel of a screen) the black level compensation end.
        /// </summary>
        /// <remarks>
        /// This parameter should be BlendSize + 2.
        /// </remarks>
        public int BlcRampEnd = 258;
        /// <summary>
        /// Indicate the starting gradient value of the bl ramp.
        /// </summary>
        public float BlcRampRound1 = 0.15f;
        /// <summary>
        /// Indicate the ending gradient value of the bl ramp.
        /// </summary>
        public float BlcRampRound2 = 0.15f;

        /// <summary>
        /// A reference to the parent blend.
        /// </summary>
        private BlendData data = null;

        /// <summary>
        /// The default constructor.
        /// </summary>
        public BlendEdge() { }
        /// <summary>
        /// Custom constructor to store a reference to the parent.
        /// </summary>
        /// <param name="data"></param>
        public BlendEdge(BlendData data)
        {
            // The parent is used only to read BlendCalcType. The parameterless constructor leaves
            // it null, and that edge then behaves as Gamma.
            this.data = data;
        }

        /// <summary>
        /// Copy all the parameters from a source blend edge to the current one.
        /// </summary>
        /// <param name="src"></param>
        public void CopyFrom(BlendEdge src)
        {
            // A null source leaves every value unchanged. The parent reference is never copied, so
            // the edge stays tied to its own BlendData.
            if (src == null)
                return;

            BezierControl1 = src.BezierControl1;
            BezierControl2 = src.BezierControl2;
            BlendEnabled = src.BlendEnabled;
            BlendSize = src.BlendSize;
            GammaControl1 = src.GammaControl1;
            VelocityControl1 = src.VelocityControl1;
            VelocityControl2 = src.VelocityControl2;
            BlcRampEnd = src.BlcRampEnd;
            BlcRampRound1 = src.BlcRampRound1;
            BlcRampRound2 = src.BlcRampRound2;
            BlcRampStart = src.BlcRampStart;
            BlacklevelEnabled = src.BlacklevelEnabled;
        }
        /// <summary>
        /// Modify the velocity control variables to make sure they are in bound (between 0 and 1) and will have no effect on the ramp shape.
        /// </summary>
        public void ForceValid()
        {
            // Clamping comes first so that the sum check below works on values in range. Each
            // velocity ends up between 1e-08 and 0.9999999.
            validateVelocity(ref VelocityControl1);
            validateVelocity(ref VelocityControl2);

            // The sum is capped at 1 by lowering only VelocityControl2. For example, 0.7 and 0.6
            // become 0.7 and about 0.3. Because VelocityControl1 is already below 1,
            // VelocityControl2 stays positive.
            if (VelocityControl1 + VelocityControl2 > 1)
                VelocityControl2 = 1.0f - VelocityControl1;

            // A start of 0, as set by DisableBlc, is left alone, so a disabled ramp is not pulled
            // up to BlendSize. A positive start inside the blend is moved to its end. For example,
            // BlendSize 256 with start 100 gives 256.
            if (BlcRampStart > 0 && BlcRampStart < BlendSize)
                BlcRampStart = BlendSize;

            // This runs after the start is adjusted, so the end is never before the final start.
            // For example, start 256 with end 0 gives end 256.
            if (BlcRampEnd < BlcRampStart)
                BlcRampEnd = BlcRampStart;
        }

        private void validateVelocity(ref float vel)
        {
            // The float is promoted to double for these comparisons, then stored back as the float
            // form of each bound.
            if (vel < 1e-08)
                vel = 1e-08f;
            if (vel > 0.9999999)
                vel = 0.9999999f;
        }

        /// <remarks>
        /// Set BlcRampEnd and BlcRampStart to 0.
        /// </remarks>
        public void DisableBlc()
        {
            // Both ramp offsets are set to 0, which ForceValid leaves untouched. BlacklevelEnabled
            // is not changed.
            BlcRampEnd = 0;
            BlcRampStart = 0;
        }
        /// <summary>
        /// Returns a float value depending on the index you give and the type of calculation you want to use.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public float GetBlendControl(int index)
        {
            // The index convention is 0 and 1 for the two Bezier or Velocity controls, and 2 for
            // the gamma control. Any other index and mode combination returns 0.
            BlendCalculationType calcType = BlendCalculationType.Gamma;
            if (data != null)
                calcType = data.BlendCalcType;

            if (calcType == BlendCalculationType.Bezier)
            {
                if (index == 0)
                    return BezierControl1;
                if (index == 1)
                    return BezierControl2;
            }
            else if (calcType == BlendCalculationType.Gamma)
            {
                if (index == 2)
                    return GammaControl1;
            }
            else if (calcType == BlendCalculationType.Velocity)
            {
                if (index == 0)
                    return VelocityControl1;
                if (index == 1)
                    return VelocityControl2;
            }

            return 0;
        }
        /// <summary>
        /// Set a value to the right control depending on the index you give and the type of calculation you want to use.
        /// </summary>
        /// <param name="index">The index of the value to set.</param>
        /// <param name="value">The value to set</param>
        public void SetBlendControl(int index, float value)
        {
            // Uses the same index convention as GetBlendControl. An index that does not fit the
            // current mode is silently ignored.
            BlendCalculationType calcType = BlendCalculationType.Gamma;
            if (data != null)
                calcType = data.BlendCalcType;
            if (calcType == BlendCalculationType.Bezier)
            {
                if (index == 0)
                    BezierControl1 = value;
                else if (index == 1)
                    BezierControl2 = value;
            }
            else if (calcType == BlendCalculationType.Gamma)
            {
                if (index == 2)
                    GammaControl1 = value;
            }
            else if (calcType == BlendCalculationType.Velocity)
            {
                if (index == 0)
                    VelocityControl1 = value;
                else if (index == 1)
                    VelocityControl2 = value;
            }
        }
        /// <summary>
        /// Indicate whether this blend edge configuration is equal to another
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if all the values are the same, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Every field that CopyFrom copies is compared, and floats are compared exactly. The
            // parent reference is not part of equality.
            if (obj is BlendEdge)
            {
                BlendEdge edge = obj as BlendEdge;
                if (BezierControl1 != edge.BezierControl1 ||
                BezierControl2 != edge.BezierControl2 ||
                BlendEnabled != edge.BlendEnabled ||
                BlendSize != edge.BlendSize ||
                GammaControl1 != edge.GammaControl1 ||
                VelocityControl1 != edge.VelocityControl1 ||
                VelocityControl2 != edge.VelocityControl2 ||
                BlcRampEnd != edge.BlcRampEnd ||
                BlcRampRound1 != edge.BlcRampRound1 ||
                BlcRampRound2 != edge.BlcRampRound2 ||
                BlcRampStart != edge.BlcRampStart ||
                BlacklevelEnabled != edge.BlacklevelEnabled)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
