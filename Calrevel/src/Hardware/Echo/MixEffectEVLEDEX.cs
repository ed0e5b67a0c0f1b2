/*
 * Drives one EVLEDEX mix-effect block by writing its two crosspoint inputs and its mix
 * transparency into a global RTD packet. The constructor finds the block's index among configured
 * mix effects of the same resolution, placing HD blocks after the 12 UHD ones. That index then
 * selects the RTD packet in AppInit and the tile group for ContentID and ContentHStart.
 * OnApplyContent encodes each source and flags a change, and VerticalInterruptProcessing writes
 * the packet only when something has changed.
 */
using System;
using System.Linq;

using static FENVAVEL.Echo.Discovery.ConfigType;
using static FENVAVEL.Echo.Discovery.LogicalType;

using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Common.Tiling;

namespace Calrevel.Hardware.Echo
{
	public class MixEffectEVLEDEX : MixEffectBase
	{
		/// <summary>
		/// Number of index slots reserved for UHD blocks; HD block indices start at this value.
		/// </summary>
		const int UHDMixEffectBlockCount = 12;

		private HalEVLEDEX _hal;
		private RTDPacket _rtdPacket;
		private readonly int mixEffectBlockIndex;

		// Data fields to inspect.  No discrimination between foreground and background
		private ushort inputA;
		private ushort inputB;
		private ushort lastTransparency = 0;
		/// <summary>
		/// Starts true so that the first vertical interrupt with a packet present writes the
		/// current values.
		/// </summary>
		private bool changed = true;

		/// <summary>
		/// Leaves _hal unset and the block index at 0.
		/// </summary>
		public MixEffectEVLEDEX()
		{
		}
		public MixEffectEVLEDEX(SystemManager.SystemMgr sys, MixEffectConfig cfg)
			: base(sys, cfg)
		{
			_hal = (_sys?.HAL as HalEVLEDEX);
			if (_hal != null && cfg != null)
			{
				var cfgList = (from me in _hal.Configuration.MixEffects
							   where me.Resolution == cfg.Resolution
							   orderby me.Id
							   select me).ToList();
				// The index is the position of cfg in the ID-ordered list for its resolution; for
				// example, the second HD mix effect gets 1, raised to 13 below.
				mixEffectBlockIndex = cfgList.IndexOf(cfg);
				if (mixEffectBlockIndex < 0) throw new ArgumentException("Failed to find MixEffect in configuration", nameof(cfg));

				if (cfg.Resolution == MixEffectResolution.HD) mixEffectBlockIndex += UHDMixEffectBlockCount;
			}
		}

		public override string ToString()
		{
			return $"EVLEDEX Mix Effect {Id}: {Name}";
		}

		public ushort ContentID
		{
			get
			{
				if (Resolution == MixEffectResolution.UHD)
				{
					// UHD blocks read the Full tile group at their index, and HD blocks read the
					// Half group at their index minus 12; with no matching tile the result is 0.
					return _hal.StreamControl[TileGroupType.Full, mixEffectBlockIndex].FirstOrDefault();
				}
				else
				{
					return _hal.StreamControl[TileGroupType.Half, mixEffectBlockIndex - UHDMixEffectBlockCount].FirstOrDefault();
				}
			}
		}

		/// <summary>
		/// Gets the starting H index for the mix effect block
		/// </summary>
		internal int ContentHStart
		{
			get
			{
				if (Resolution == MixEffectResolution.UHD)
				{
					// For example, UHD index 2 starts at 7680 and HD index 13 starts at 1920.
					return mixEffectBlockIndex * 3840;
				}
				else
				{
					return (mixEffectBlockIndex - UHDMixEffectBlockCount) * 1920;
				}
			}
		}

		public override void Startup()
		{
			base.Startup();
		}
		public override void Shutdown()
		{
			base.Shutdown();
		}

		public override void AppInit()
		{
			base.AppInit();

			// Init the rtd packet
			_rtdPacket = _hal.ConfigFactory.GetGlobalRtd(MixerEffect, mixEffectBlockIndex);
			if (_rtdPacket == null)
			{
				TraceQueue.Error(this, $"Failed to find RTD Packet for MixEffect {Id} (block index {mixEffectBlockIndex})");
			}
		}

		protected override bool OnApplyContent(bool isInputA, IVideoContent content)
		{
			// Non-Source content is rejected with false before the base class sees it.
			if (content is Source s)
			{
				int fid = s.RouterID;
				int rid = s.RouterInput;

				// The high byte is the router ID plus 1 and the low byte is the router input's low
				// 8 bits; for example, router 0, input 5 gives 0x0105.
				ushort rtdEntryBySrc = (ushort)(((fid + 1) << 8) | (rid & 0xFF));

				if (isInputA) inputA = rtdEntryBySrc;
				else inputB = rtdEntryBySrc;

				changed = true;
			}
			else return false;

			return base.OnApplyContent(isInputA, content);
		}

		public override void VerticalInterruptProcessing(ulong viCount)
		{
			base.VerticalInterruptProcessing(viCount);

			// Check for change
			ushort newTransparency = (ushort)(MaxTransparency - inputBMixer.Transparency);
			// The value written is MaxTransparency minus the B mixer's transparency, so a change
			// in either direction marks the packet for sending.
			if (lastTransparency != newTransparency)
			{
				lastTransparency = newTransparency;
				changed = true;
			}

			// Send the packet
			if (_rtdPacket != null && changed)
			{
				// Mark Packet as not changed
				_rtdPacket.DataChanged = false;

				// Word 1 takes input B, word 0 input A and word 3 the transparency. changed is
				// cleared only inside this block, so with no packet the change stays pending.
				_rtdPacket[1] = inputB;

				_rtdPacket[0] = inputA;

				_rtdPacket[3] = newTransparency;
				changed = false;
			}
		}
	}
}
