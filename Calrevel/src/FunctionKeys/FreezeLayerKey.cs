/*
 * A function key that freezes, unfreezes or toggles freeze on Program-bus layers. Execute aims at
 * the key's own absolute layers or at the layers selected in the arguments, then sends either one
 * toggle call for all of them or a fixed value to each.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Data;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
	[Serializable]
	public class FreezeLayerKey : FunctionKey
	{
		/// <summary>
		/// Determines how the freeze action behaves.
		/// </summary>
		public FreezeKeyAction Freeze;

		/// <summary>
		/// <para>Initializes a new instance of the FreezeLayerKey class.</para>
		/// </summary>
		public FreezeLayerKey()
			: base("Freeze Layer(s)", true)
		{
		}

		public override void CopyFrom(FunctionKey copyFrom)
		{
			var freezeKey = copyFrom as FreezeLayerKey;
			if (freezeKey != null)
				Freeze = freezeKey.Freeze;
			
			base.CopyFrom(copyFrom);
		}

		public override bool Equals(object obj)
		{
			var other = obj as FreezeLayerKey;

			if (other == null)
				return false;

			if (other.Freeze != Freeze)
				return false;

			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void Execute(SystemMgr sys, FunctionKeyArgs args)
		{
			if (sys == null || args == null)
				return;

            var destinations = Absolute ? AbsoluteLayers : args.SelectedLayers;
            // A null or empty target list returns before any freeze call is made.
            if (destinations == null || destinations.Length == 0)
                return;

			if (Freeze == FreezeKeyAction.Toggle)
			{
				// Toggle passes every target in one call, as a new list copied from the array.
				sys.LayerFreezeToggle(MixerBus.Program, new List<int>(destinations));
				return;
			}

            // Toggle has already returned, so True freezes and any other action value unfreezes.
            var value = Freeze == FreezeKeyAction.True;

		    for (int i = 0; i < destinations.Length; i++)
		        sys.LayerFreeze(MixerBus.Program, destinations[i], value);
		}
	}
}
