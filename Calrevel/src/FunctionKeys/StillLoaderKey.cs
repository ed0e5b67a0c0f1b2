using System;
using FENVAVEL.Data;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
	/// <summary>
	/// <para>A FunctionKey type that defines data needed to replace the current source of a layer with a still.</para>
	/// <para>See also: <see cref="FunctionKey">FunctionKey</see></para>
	/// </summary>
	[Serializable]
	public class StillLoaderKey : FunctionKey
	{
		#region XMLElement: FileName (string)

		/// <summary>
		/// <para>A string representing the path and file name of the still to be loaded onto a layer.</para>
		/// </summary>
		public string FileName;
		#endregion

		/// <summary>
		/// <para>Initializes a new instance of the StillLoaderKey class.</para>
		/// </summary>
		public StillLoaderKey()
			: base("Still", true)
		{
		}

		/// <summary>
		/// Replaces the bus-A source of every destination layer with the still in FileName. The
		/// name is passed through unchecked.
		/// </summary>
		public override void Execute(SystemMgr sys, FunctionKeyArgs args)
		{
			if (sys == null || args == null)
				return;

			// Absolute keys use their stored layers; otherwise the layers selected at press time
			// are used. A null list does nothing.
			int[] destinations = Absolute ? AbsoluteLayers : args.SelectedLayers;

			if (destinations != null)
			{
				for (int i = 0; i < destinations.Length; i++)
					sys.LoadStillOnLayer(MixerBus.Program, destinations[i], FileName, null);
			}
		}

		public override void CopyFrom(FunctionKey copyFrom)
		{
			base.CopyFrom(copyFrom);

			StillLoaderKey key = copyFrom as StillLoaderKey;

			if (key == null)
				return;

			FileName = key.FileName;
		}

		public override bool Equals(object obj)
		{
			var key = obj as StillLoaderKey;
			if (key == null)
				return false;

			if (key.FileName != FileName)
				return false;

			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
