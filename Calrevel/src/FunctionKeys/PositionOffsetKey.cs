using System;
using Calrevel.SystemManager;
using FENVAVEL.Data;

namespace Calrevel.FunctionKeys
{
	/// <summary>
	/// <para>A FunctionKey object used to get/set data for offsetting the position of a layer.</para>
	/// <para>See also: <see cref="FunctionKey">FunctionKey</see>, <see cref="FunctionKeyArgs">FunctionKeyArgs</see></para>
	/// </summary>
	[Serializable]
	public class PositionOffsetKey : FunctionKey
	{
		#region XMLElement: VOffset (float)
		/// <summary>
		/// <para>Gets or sets a float representing the amount of vertical offset that a layer will be moved by.</para>
		/// </summary>
		public float VOffset = 0;
		#endregion

		#region XMLElement: HOffset (float)
		/// <summary>
		/// <para>Gets or sets a float representing the amount of horizontal offset that a layer will be moved by.</para>
		/// </summary>
		public float HOffset = 0;
		#endregion

		#region XMLElement: Duration (int)
		/// <summary>
		/// <para>Gets or sets an integer representing the duration to soft cut from current to the offset.</para>
		/// </summary>
		public int Duration = 60;
		#endregion

		/// <summary>
		/// <para>Initializes a new instance of the PositionOffsetKey class.</para>
		/// </summary>
		public PositionOffsetKey()
			: base("Offset", true)
		{
		}

		/// <summary>
		/// <para>Executes an immediate change to the SystemMgr upon execution.</para>
		/// <para>See also: <see cref="FunctionKey">FunctionKey</see></para>
		/// </summary>
		/// <param name="sys"><para>The SystemMgr against which to execute the key's command.</para></param>
		/// <param name="args"><para>Function key execution parameters, such as selected destination.</para></param>
		public override void Execute(SystemMgr sys, FunctionKeyArgs args)
		{
			if (sys == null || args == null)
				return;

			// Absolute keys use their stored layers; otherwise the layers selected at press time
			// are used.
			int[] destinations = Absolute ? AbsoluteLayers : args.SelectedLayers;

			if (destinations != null)
			{
				for (int i = 0; i < destinations.Length; i++)
				{
					int layerId = destinations[i];
					// The layer and its bus-A key frame must both exist. A layer missing either is
					// skipped without notice.
					var layer = sys.GetLayer(layerId);
					var kf = sys.GetKeyFrameFromLayer(MixerBus.Program, layerId);

					if (layer != null && kf != null)
					{
						// Offsets are added to the current position, so repeated presses
						// accumulate. For example, HPos 0.25 with HOffset 0.1 gives 0.35, then
						// 0.45.
						kf.HPos += HOffset;
						kf.VPos += VOffset;

						// Non-positive durations clamp to 1 before the morph.
						int duration = 1;
						if (Duration > 0)
							duration = Duration;

						layer.MorphToKeyFrame(kf, duration, false);
					}
				}
			}
		}

		public override void CopyFrom(FunctionKey copyFrom)
		{
			base.CopyFrom(copyFrom);

			PositionOffsetKey key = copyFrom as PositionOffsetKey;

			if (key == null)
				return;

			HOffset = key.HOffset;
			VOffset = key.VOffset;
			Duration = key.Duration;
		}

		public override bool Equals(object obj)
		{
			var key = obj as PositionOffsetKey;
			if (key == null)
				return false;

			// Floats are compared exactly, so offsets that differ only by rounding are unequal.
			if (key.VOffset != VOffset)
				return false;

			if (key.HOffset != HOffset)
				return false;

			if (key.Duration != Duration)
				return false;

			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
