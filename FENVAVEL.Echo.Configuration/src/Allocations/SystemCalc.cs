/*
 * Allocates the hardware channels of a Configurator to frames, frame groups, operator monitors,
 * multiviewers, pixel spaces, aux outputs and background sources, and then checks the total bus
 * bandwidth. All state is static: the Configurator last passed to AllocateAll, the constructor or
 * Create is held in _sys, and the bandwidth properties read from it. AllocateAll first clears
 * earlier allocations and then runs the steps in a fixed order, because later steps read positions
 * and channel usage set by earlier ones. The lab setup helpers build sample configurations and
 * call AllocateAll again after each addition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Echo.Common;
using FENVAVEL.Extensions;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel;

namespace FENVAVEL.Echo.Configuration.Allocations
{
	/// <summary>
	/// Holds only static members, so every instance and every caller shares one current
	/// Configurator and one set of flags.
	/// </summary>
	public class SystemCalc
    {
		private static bool _isAorDynamic = false;
		/// <summary>
		/// Setting this re-runs AllocateAll on the current Configurator, if there is one, so that
		/// channels are matched again with or without the frame AOR restriction.
		/// </summary>
		public static bool IsAorDynamic
		{
			get => _isAorDynamic;
			set
			{
				_isAorDynamic = value;
				if (_sys != null)
					AllocateAll( _sys );
			}
		}

		/// <summary>
		/// Read only by SetupLabConfiguration. Nothing in this class sets it to true, so the manual
		/// frame group branch there always runs.
		/// </summary>
		private static bool _autoConfigure = false;
		private static Configurator _sys;
		private static SyrovioConfiguration _syrovioConfig;

		public const double GigaConversionFactor = 1e9;
		public const double BusInternalClockSpeed = 3e8;
		public const int BandwidthDecimals = 3;
		public const double MaxBandwidthBusGpps = 4.8;
		public const double BandwidthQtrTileGpps = 0.015552;
		public const double BandwidthUhd60Gpps = 0.497664;
		public const double BandwidthHd60Gpps = 0.124416;

		public static readonly double MaxBandwidth = Math.Round( 4.8, BandwidthDecimals );
		/// <summary>
		/// 4.8 × 0.442368 = 2.1233664, rounded to three decimals gives 2.123.
		/// </summary>
		public static readonly double MaxInputFrameBufferMemoryBandwidth = Math.Round(4.8 * 0.442368, BandwidthDecimals);
		public static bool AllowPixelSpacesToOverAllocateFrameAORs = false;
		public static bool AllowPixelSpacePacking { get; private set; } = false;
		public static readonly bool AllowBackgroundInputsToOverAllocateFbmbw = false;
		/// <summary>
		/// The same product as above without rounding, 2.1233664. Dividing it by 4 below gives
		/// 0.5308416 per channel.
		/// </summary>
		public static readonly double BandwidthPerFrameBufferGpps = 4.8 * 0.442368;
        public static readonly double BandwidthPerChannelGpps = BandwidthPerFrameBufferGpps / 4;
        public static readonly double TotalBusBandwidth = 4.8;

		/// <summary>
		/// Used as the AOR of a frame that has none. AllocateFrameChannels also uses its width,
		/// 15360, as the step that shifts a master frame which repeats the previous master's AOR.
		/// </summary>
		public static RectangleI DefaultAOR = new RectangleI( 0, 0, 15360, 2160 );

		/// <summary>
		/// Only stores the Configurator in the shared static field. The allocation methods still
		/// take it as a parameter.
		/// </summary>
		public SystemCalc(Configurator sys) => _sys = sys;

        /// <summary>
        /// Divides the Configurator's own TotalBusBandwidthUsed by 4.8 Gpps. For example, 2.4 Gpps
        /// used gives 0.5. It is 0 when no Configurator has been set.
        /// </summary>
        public static double PercentBandWidthUsed => _sys == null ? 0 : _sys.TotalBusBandwidthUsed / MaxBandwidthBusGpps;



        /// <summary>
        /// Sums each pixel space's own bandwidth figure. It is 0 when there is no Configurator or
        /// its PixelSpaces list is null.
        /// </summary>
        public static double PixelSpaceTotalBandwidth => _sys?.PixelSpaces == null ? 0 : _sys.PixelSpaces.Sum( d => d.GetBandwidth( _sys ) );
		public static double CanvasTotalBandwidth
		{
			get
			{
				if( _sys == null )
					return 0;
                // Takes only master frames, where RenewalMasterId equals Id, and builds one size
                // from the largest width and the largest height among their absolute AORs. The
                // areas are not summed, so two 15360×2160 masters count the same as one.
                var size = _sys.Frames
					.Where(  f => f.RenewalMasterId == f.Id )
					.Select( f => f.AOR.Absolute )
					.Aggregate( new SizeI( 0, 0 ), ( result, aor ) =>
					{
						result.Width  = Math.Max( result.Width, aor.Width );
						result.Height = Math.Max( result.Height, aor.Height );
						return result;
					} );

                double areaOfResponsibilityPixels = size.Width * size.Height;
                // Pixels × frame rate ÷ 1e9 gives Gpps. For example, 15360 × 2160 = 33,177,600
                // pixels at 60 fps gives 1.990656 Gpps.
                var regularBandwidth = areaOfResponsibilityPixels * _sys.FrameRate / GigaConversionFactor;
                return regularBandwidth;
			}
		}
		/// <summary>
		/// Sums the two mix effect figures, the canvas figure and the utility figure. Pixel space
		/// bandwidth is not part of this total.
		/// </summary>
		public static double TotalBusBandwidthUsed => HdMixEffectBandwidth + UhdMixEffectBandwidth + CanvasTotalBandwidth + UtilityTotalBandwidth;
		public static double MixEffectTotalBandwidth => HdMixEffectBandwidth + UhdMixEffectBandwidth;
		/// <summary>
		/// Scales the per-unit 60 Hz cost by the mix effect frame rate. For example, 3 UHD units at
		/// 60 fps give 3 × 0.497664 = 1.492992 Gpps, and at 30 fps they give half of that.
		/// </summary>
		public static double UhdMixEffectBandwidth => _sys == null ? 0 : ( _sys.MixEffectUhdCount * BandwidthUhd60Gpps ) * ( _sys.MixEffectFrameRate / 60d );
		/// <summary>
		/// With 4 HD units at 60 fps this gives 4 × 0.124416 = 0.497664 Gpps.
		/// </summary>
		public static double HdMixEffectBandwidth => _sys == null ? 0 : ( _sys.MixEffectHdCount * BandwidthHd60Gpps ) * ( _sys.MixEffectFrameRate / 60d );
		public static double UtilityTotalBandwidth
		{
			get
			{
				if (_sys == null)
					return 0;
				var total = 0.0d;
				if( _sys.Inputs != null )
				{
					// Each input costs one quarter-tile unit. For example, 10 inputs give 0.15552
					// Gpps.
					total += _sys.Inputs.Count * BandwidthQtrTileGpps;
				}

				if (_sys.OpMonitors != null)
				{
					foreach( var o in _sys.OpMonitors )
					{
						// Only monitors whose UsedAs includes Out_OpMonitor are counted, at two
						// quarter-tile units each. Monitors that were not given a channel add
						// nothing.
						if( o.UsedAs.HasFlag( ChannelCapFlags.Out_OpMonitor ) )
							total += BandwidthQtrTileGpps * 2;
					}
				}
				return total;
			}
		}


        /// <summary>
        /// Stores sys as the shared Configurator first, so the bandwidth properties read during the
        /// steps below see the same object.
        /// </summary>
        public static void AllocateAll( Configurator sys )
		{
			_sys = sys;
			// Clears channels, monitors, background inputs and mix effects, so repeated calls do
			// not pile up earlier results.
			ResetToUnallocatedState( sys );

			// Frames go first. The steps after it pick channels from sys.Channels and test them
			// against frame AORs.
			AllocateFrameChannels( sys );
			AllocateFrameGroups( sys );
			AllocateOperatorsMonitors( sys );
			AllocateMultiviewers( sys );
			// Must run before AllocateBackgroundSources, because it sets each pixel space's
			// absolute position, and background tiles are placed relative to that position.
			AllocatePixelSpaces( sys );
			AllocateAuxOutputs( sys );
			AllocateBackgroundSources( sys );
			AllocateMixEffects( sys );
            // Runs last so that it sees the In_Background usage left by the background source
            // step.
            AllocateLayers( sys );

            System.Diagnostics.Debug.WriteLine( $"Total Bus Bandwidth Used\t\t\t: {Math.Round( sys.TotalBusBandwidthUsed, BandwidthDecimals )} Gpps" );
			System.Diagnostics.Debug.WriteLine( $"PixelSpace Bandwidth Used\t\t\t: {Math.Round( sys.PixelSpaceTotalBandwidth, BandwidthDecimals )} Gpps" );
			System.Diagnostics.Debug.WriteLine( $"Canvas (Stream) Bandwidth Used\t: {Math.Round( sys.CanvasTotalBandwidth, BandwidthDecimals )} Gpps" );
			System.Diagnostics.Debug.WriteLine( $"ME Bandwidth Used\t\t\t\t\t: {Math.Round( sys.MixEffectTotalBandwidth, BandwidthDecimals )}" );


			// The check comes after the debug output, so the usage figures are still logged when
			// the configuration fails.
			var remain = sys.TotalBusBandwidth - sys.TotalBusBandwidthUsed;
			if ( remain < 0 ) 
			{
				// Channels and other items allocated above stay in place when this exception is
				// thrown.
				throw new InvalidConfigurationException( $"Total bus bandwidth exceeded by {Math.Round( -remain, BandwidthDecimals )} Gbps" );
			}
		}

		public static bool AllocateFrameGroups( Configurator sys )
		{
			// Each tuple holds a master id, the number of frames under it, and the AOR of the
			// first such frame.
			var frameGroups = GetFrameGroups( sys );
            if(frameGroups.Count == 1)
			{
				// With a single group, all frames take master 0 and that group's AOR, whatever
				// master id the group had.
				SetFrameGroup( sys, 0, sys.Frames.Count, frameGroups[0].aor );
			}
			else
			{
				var max = frameGroups.Sum( f => f.count );
				var prevMasterId = 0;
				for (int i = 0; i < sys.Frames.Count; i++)
				{
					// Frame indices are matched against master ids. Indices that are no group's
					// master give the default tuple (0, 0, Empty), which the next check skips. For
					// example, masters 0 and 3 with three frames each set frames 0–2 and then
					// frames 3–5.
					var fg = frameGroups.FirstOrDefault( fg => fg.masterId == i );
					if( fg.masterId == 0 && fg.count == 0 )
						continue;
                    prevMasterId = fg.masterId;
                    SetFrameGroup( sys, fg.masterId, fg.count, fg.aor );
				}
			}
            return true;
		}

		public static bool AllocateOperatorsMonitors( Configurator sys )
		{
			// Pixel spaces without WithPreview get no monitor. When no matching channel is free,
			// the monitor is also skipped without an error.
			var needed = ChannelCapFlags.Out_OpMonitor;

			foreach( var ps in sys.PixelSpaces )
			{
				if( ps.WithPreview )
				{
					var opMon = new OpMonitorProperties();
					opMon.SetPixelSpace( ps );
					// fromEnd takes the matching channel with the highest FramePortId.
					// GetNextHardwareChannel already sets UsedAs on the channel it returns.
					var ch = GetNextHardwareChannel( sys, needed, fromEnd: true );
					if( ch != null )
					{
						ch.UsedAs = needed;
						ch.Parent = ps;
						// Operator monitor channels always get 1920×1080, whatever the pixel space
						// size is.
						ch.Resolution = new SizeI( 1920, 1080 );
						ch.FrameRate = sys.FrameRate;
						ch.IsFractional = sys.IsFractional;
						opMon.SetChannelProperties( ch );
						// The channel's final rate comes from the configurator passed in,
						// the same values that were copied to the op monitor.
						ch.FrameRate = sys.FrameRate;
						ch.IsFractional = sys.IsFractional;


						sys.OpMonitors.Add( opMon );
					}
				}
			}
			return true;
		}

		public static void AllocateAuxOutputs( Configurator sys )
		{
			var needed = ChannelCapFlags.Out_Aux;
			foreach( var aux in sys.AuxOutputs )
			{
				// The aux output's connector limits the search unless it is UNK. Outputs that find
				// no free channel are skipped without an error.
				var ch = GetNextHardwareChannel( sys, needed, fromEnd: true, connector: aux.Connector );
				if( ch != null )
				{
					ch.UsedAs = needed;
					// Aux channels are left with no parent, unlike canvas and background channels.
					ch.Parent = null;
					ch.FrameRate = sys.FrameRate;
					ch.IsFractional = sys.IsFractional;
					ch.Name = ch.GetLogicalLocation();
				}
			}
		}

		public static void AllocatePixelSpaces( Configurator sys )
		{
			ChannelCapFlags needed = ChannelCapFlags.Out_Canvas;

			// Pixel spaces are laid out left to right: psX moves to the right edge of each one,
			// and psY stays 0.
			var psX = 0;
			var psY = 0;

			foreach( var ps in sys.PixelSpaces )
			{
				var rects = new List<(RectangleI rect, int arrayX, int arrayY)>();
				for( int y = 0; y < ps.VCount; y++ )
				{
					// Tile origin = start + index × active size + index × gap. For example, with
					// HActive 3840 and HGap 10, tile x = 2 starts at psX + 7680 + 20 = psX + 7700.
					var arrayY = ps.VGap * y;
					for( int x = 0; x < ps.HCount; x++ )
					{
						var arrayX = ps.HGap * x;
						var rect = new RectangleI( psX + x * ps.HActive + arrayX, psY + y * ps.VActive + arrayY, ps.HActive, ps.VActive );
						rects.Add( (rect, x, y) );
					}
				}

				// The pixel space's absolute rectangle is the union of its tiles, gaps included.
				// Ten 3840-wide tiles with no gap give a width of 38400.
				ps.Position.Absolute = RectangleI.Union( rects.Select( r => r.rect ) );


				for ( int i = 0; i < rects.Count; i++ )
				{
					var (rect, x, y) = rects[i];
					// Each tile needs a free Out_Canvas channel whose frame AOR meets the tile,
					// unless over-allocation or dynamic AORs are on. It must also have the pixel
					// space's connector, unless that is UNK.
					var ch = GetNextAvailableHardwareChannel( sys, needed, rect, ps.Connector );
					if( ch != null )
					{
						ch.Parent = ps;
						ch.Position.Absolute = rect;
						ch.Position.ArrayPos.X = x;
						ch.Position.ArrayPos.Y = y;
						ch.UsedAs = needed;
						ch.FrameRate = ps.FrameRate;
						ch.IsFractional = ps.IsFractional;
						ch.Name = ch.GetLogicalLocation();
						ps.Channels.Add( ch );
					}
					else
					{
						// When no channel is found, these checks report the first reason that
						// applies: no channel with the capability at all, then none whose frame
						// AOR meets the tile, then none with the connector. Otherwise the error is
						// a plain shortage.
						if ( sys.Channels.Count(c => c.Capabilities.HasFlag( needed )) == 0 )
							throw new InvalidConfigurationException($"No channels with the required capabilities ({needed}) are available in the system.");
						if( sys.Channels.Count(c => c.Frame.AOR.Relative.IntersectsWith(rect)) == 0 )
							throw new InvalidConfigurationException( $"No channels of type {needed} are available in the required Area of Responsibility {rect}.");
						if( sys.Channels.Count(c => c.Connector == ps.Connector) == 0 && ps.Connector != IoConnector.UNK )
							throw new InvalidConfigurationException( $"No channels of type {needed} are available with the required connector type ({ps.Connector}).");
						throw new InvalidConfigurationException( "Not enough channels." );
					}
				}
				// Uses the union computed above, so the next pixel space starts right after this
				// one's gaps and tiles.
				psX = ps.Position.Absolute.Right;
			}
		}

		public static bool AllocateMultiviewers( Configurator sys )
		{
			foreach( var mv in sys.Multiviewers )
			{
				// The search is done by the multiviewer itself, from back to front and with its
				// own connector. Only the hardware ids are copied onto the multiviewer; the
				// channel object is not stored.
				var ch = mv.GetNextHardwareChannel( sys, ChannelCapFlags.Out_Multiviewer, ChannelCapFlags.Out_Multiviewer, backToFront: true, mv.Connector );

				if( ch != null )
				{
					mv.CopyHardwareIdsFrom( ch );
					mv.UsedAs = ChannelCapFlags.Out_Multiviewer;
					mv.Name = mv.GetLogicalLocation();
				}
			}
			return true;
		}

		private static void AllocateBackgroundSourceInputs( Configurator sys, BackgroundSourceProperties bs, ChannelCapFlags needed  )
		{
			// Clears earlier tile channels so that re-running allocation does not add duplicates.
			bs.Channels.Clear();
			for (int y = 0; y < bs.VCount; y++)
			for ( int x = 0; x < bs.HCount; x++ )
			{
				// Background grids are walked row-major, and each tile gets its relative rectangle
				// from the source; the frame AORs are matched in canvas coordinates.
				var rect = bs.GetRelativeRectangle( y, x );
				// The tile's relative rectangle is turned into canvas coordinates using the pixel
				// space's absolute position. Without a pixel space it uses the empty rectangle's
				// origin.
				var area = rect.AbsoluteFrom( bs.PixelSpace?.Position.Absolute ?? RectangleI.Empty );
				var ch = GetNextAvailableHardwareChannel( sys, needed, area, bs.Connector );
				if( ch != null )
				{
					ch.Parent = bs;
					// The channel keeps the relative rectangle, while the absolute area was used
					// only for matching against frame AORs.
					ch.Position.Relative = rect;
					ch.UsedAs = needed;
					ch.FrameRate = bs.FrameRate;
					ch.IsFractional = bs.IsFractional;
					ch.Name = ch.GetLogicalLocation();
					bs.Channels.Add( ch );

				}
				else
				{
					if ( sys.Channels.Count(c => c.Capabilities.HasFlag(needed)) == 0 )
						throw new InvalidConfigurationException( $"No channels with the required capabilities ({needed}) are available in the system." );
					// With IsAorDynamic on, every channel passes this check, so it cannot be the
					// reported reason.
					if( sys.Channels.Count( c => c.Frame.AOR.Relative.IntersectsWith( area ) || IsAorDynamic ) == 0 )
						throw new InvalidConfigurationException( $"No channels with the required capabilities ({needed}) are available in the required Area of Responsibility {area}." );
					if( sys.Channels.Count( c=> c.Connector == bs.Connector ) == 0 && bs.Connector != IoConnector.UNK )
						throw new InvalidConfigurationException( $"No channels with the required connector type ({bs.Connector}) are available in the system.");
					throw new InvalidConfigurationException( $"Not enough channels Uknown Error." );
				}
			}
		}

        private static void AllocateLayers(Configurator sys)
        {
			// Rebuilt from scratch on each call, so layers from earlier runs do not remain.
			sys.LayerProperties.Clear();
			// Groups inputs by the master id of their frame, so each frame group is handled on its
			// own.
			var groups = sys.Inputs.GroupBy( f => f.Frame.RenewalMasterId );
			foreach( var bgInputs in groups )
            {
                var maxBgId = -1;
                foreach( var input in bgInputs )
                {
                    if( input.UsedAs.HasFlag( ChannelCapFlags.In_Background ) )
                    {
                        // Finds the highest frame Id in the group that carries a background input.
                        // A group with none is skipped below.
                        maxBgId = Math.Max( maxBgId, input.Frame.Id );
                    }
                }
                if( maxBgId < 0 )
                    continue;
                foreach( var input in bgInputs )
                {
                    // Inputs on frames with a lower Id than that background frame get a locked
                    // layer. For example, with frames 0–2 and backgrounds on frame 2, inputs on
                    // frames 0 and 1 are locked and those on frame 2 are not.
                    if( input.Frame.Id >= maxBgId ) continue;
                    sys.LayerProperties.Add( new LayerProperties( input.Index ) { IsLocked = true } );

                }
            }
        }

        public static void AllocateBackgroundSources( Configurator sys )
        {
            var needed = ChannelCapFlags.In_Background;
			_ = new List<RectangleI>();
            foreach( var bgSource in sys.BackgroundSources )
			{
				// Keeps an assigned pixel space. Otherwise it looks for one with the same rate,
				// fractional flag and absolute position, and leaves the source without one if none
				// matches.
				var ps = bgSource.PixelSpace == null ? GetPixelSpaceMatching( sys, bgSource ) : bgSource.PixelSpace;
                if ( ps != null )
                    bgSource.PixelSpace = ps;

				AllocateBackgroundSourceInputs( sys, bgSource, ChannelCapFlags.In_Background );
			}
		}

		private static PixelSpaceProperties GetPixelSpaceMatching( Configurator sys, BackgroundSourceProperties bs )
		{
			var bgInputs = sys.Inputs.Where( i => i.IsBackground && i.Parent == bs );
			// An exact rectangle match is needed; a pixel space that only overlaps the source is
			// not taken.
			var result = sys.PixelSpaces.FirstOrDefault( p => p.FrameRate == bs.FrameRate && p.IsFractional == bs.IsFractional && p.Position.Absolute == bs.Position.Absolute );
            if( result != null )
				bs.PixelSpace = result;
			return result;
		}

		public static void AllocateMixEffects( Configurator sys )
		{
			var id = 0;
			// All mix effects get the same type: Normal in MixEffects layer mode, and Background
			// in any other mode.
			var type = sys.SystemLayerMode == SystemLayerMode.MixEffects ? MixEffectType.Normal : MixEffectType.Background;
			for( int i = 0; i < sys.MixEffectUhdCount; i++ )
				sys.MixEffects.Add( new MixEffectConfig { Id = id++, Name = $"UHD-{i + 1}", Resolution = MixEffectResolution.UHD, Type = type } );
			for( int i = 0; i < sys.MixEffectHdCount; i++ )
				sys.MixEffects.Add( new MixEffectConfig { Id = id++, Name = $"HD-{i + 1}", Resolution = MixEffectResolution.HD, Type = type } );

		}

		public static void AllocateFrameChannels( Configurator sys )
		{

			// With no frames at all, a single master frame is created with the default AOR, so the
			// later steps always have at least one frame.
			if( sys.Frames.Count == 0 )
			{
				sys.Frames.Add( new FrameProperties { Id = 0, Name = "Frame 1", RenewalMasterId = 0 } );
				sys.Frames.Last().AOR.Relative = DefaultAOR;
			}




			var lastAor = RectangleI.Empty;
			var rmId = 0;
			foreach ( var frame in sys.Frames )
            {
                // A frame without an AOR gets the default 15360×2160 area at the origin.
                if ( frame.AOR.Relative == RectangleI.Empty )
					frame.AOR.Relative = DefaultAOR;
				if( frame.RenewalMasterId == frame.Id )
				{
					rmId = frame.Id;
					// Only compared with the previous master. For example, two masters that both
					// have the default AOR become X = 0 and X = 15360. A master that repeats an
					// older, non-adjacent master is not moved.
					if (frame.AOR.Relative == lastAor)
						frame.AOR.Relative = new RectangleI( frame.AOR.Relative.X + 15360, frame.AOR.Relative.Y, frame.AOR.Relative.Width, frame.AOR.Relative.Height );
					lastAor = frame.AOR.Relative;
				}
				else
				{
					// A non-master frame is moved under the most recent master above it in list
					// order and copies that master's AOR. Frames before the first master fall
					// under master 0 with an empty AOR.
					frame.RenewalMasterId = rmId;
					frame.AOR.Relative	  = lastAor;
				}
				var aor = frame.AOR.Relative;
				// Allocation happens per frame, right after its AOR is settled, so each frame is
				// allocated with its final AOR.
				frame.Allocate( sys );
			}

			// Inputs and outputs are numbered after every frame is allocated, so the numbering
			// covers all frames.
			SetInputOutputIndexes( sys );
		}

        public static void ResetToUnallocatedState( Configurator sys )
		{
			sys.Channels		 .Clear();
			sys.OpMonitors		 .Clear();
			sys.BackgroundInputs .Clear();
            sys.MixEffectBuses.Clear();
            sys.MixEffects		 .Clear();

			foreach( var bs in sys.BackgroundSources )
				bs.Channels.Clear();

			foreach ( var ps in sys.PixelSpaces )
				ps.Channels.Clear();
			// Called after the collections are cleared, as the last step before allocation starts
			// again.
			PropertyBase.ResetCounters();

			
		}


        public static bool CanAddPixelSpaceWithoutRenewal( Configurator sys, PixelSpaceProperties ps1 )
		{
            // Compares the Configurator's usage plus the new pixel space's needs against 4.8 Gpps.
            // For example, 4.5 used plus 0.4 needed gives 4.9, so the answer is false.
            var isOk = ( sys.TotalBusBandwidthUsed + ps1.GetRequiredBandwidth( sys ) <= SystemCalc.MaxBandwidthBusGpps );
            return isOk;
		}

		public static RectangleI GetAbsoluteRectangle( MultiChannelProperties parent, PointI arrayPos )
		{
			var rect   = new RectangleI();
            // Gaps apply only to pixel spaces. For other parents the tiles are placed edge to
            // edge. With arrayPos (2, 0), HActive 3840 and HGap 10, X = origin + 20 + 7680.
            var gapX       = parent.IsPixelSpace ? ( parent as PixelSpaceProperties ).HGap * arrayPos.X : 0;
            var gapY       = parent.IsPixelSpace ? ( parent as PixelSpaceProperties ).VGap * arrayPos.Y : 0;
            rect.X      = parent.Position.Absolute.X + gapX + ( parent.HActive * arrayPos.X );
			rect.Y      = parent.Position.Absolute.Y + gapY + ( parent.VActive * arrayPos.Y );
			rect.Width  = parent.HActive;
			rect.Height = parent.VActive;
			return rect;
		}

		public static ChannelProperties GetNextAvailableHardwareChannel( Configurator sys, ChannelCapFlags needed, RectangleI channelRect, IoConnector connector = IoConnector.UNK )
		{
			// This does not mark the channel as used; the caller sets UsedAs. Free here means
			// UsedAs is None. A connector of UNK accepts any connector.
			var ch = ( AllowPixelSpacesToOverAllocateFrameAORs || IsAorDynamic ) ?
				sys.Channels.Where( ch => ( ch.Connector == connector || connector == IoConnector.UNK ) && ch.Capabilities.HasFlag( needed ) && ch.UsedAs == ChannelCapFlags.None ) :
				sys.Channels.Where( ch => ( ch.Connector == connector || connector == IoConnector.UNK ) && ( channelRect.IntersectsWith( ch.Frame.AOR.Relative ) && ch.Capabilities.HasFlag( needed ) ) && ch.UsedAs == ChannelCapFlags.None );

			// Op monitors and multiviewers take the last match, and every other use takes the
			// first, so they fill the channel list from opposite ends.
			var result = ( needed == ChannelCapFlags.Out_OpMonitor || needed == ChannelCapFlags.Out_Multiviewer )? ch.LastOrDefault() : ch.FirstOrDefault();
			return result;
		}

		public static ChannelProperties GetNextHardwareChannel( Configurator sys, ChannelCapFlags needed, bool fromEnd = true, IoConnector connector = IoConnector.UNK )
		{
			// Unlike the method above, this one ignores frame AORs, orders by FramePortId, tests
			// IsUsed, and marks the chosen channel with the needed use itself.
			var chs = sys.Channels.Where( ch => ch.Capabilities.HasFlag( needed ) && ( connector == IoConnector.UNK || ch.Connector == connector ) && !ch.IsUsed ).OrderBy( ch => ch.FramePortId );
			if( chs.Any() )
			{
				if ( fromEnd )
				{
					var result = chs.Last();
					result.UsedAs = needed;
					return result;
				}
				else
				{
					var result = chs.First();
					result.UsedAs = needed;
					return result;
				}
			}
			return null;
		}


		public static (int inputs, int outputs) SetInputOutputIndexes( Configurator sys )
		{
			var id = 0;
			// Inputs are renumbered from 0 in FramePortId order. Id and Index are always equal
			// after this, and names are rebuilt from the logical location.
			var list = sys.Inputs.OrderBy( x => x.FramePortId ).ToList();
			foreach( var i in list )
			{
				i.Id = id;
				i.Index = id;
				i.Name = i.GetLogicalLocation();
				id++;
			}

			var outs = sys.Outputs.OrderBy( x => x.FramePortId ).ToList();
			id = 0;
			foreach( var o in outs )
			{
				o.Id = id;
				o.Name = o.GetLogicalLocation();
				id++;
			}

			// Returns the number of inputs and the number of outputs that were numbered.
			return ( list.Count, outs.Count );
		}



		public static OutputConfig GetOutputConfigFromConnectorResolution( IoConnector connector, SizeI resolution, int refreshRate = 60, bool isFractional = true )
		{
			OutputFormatFactorySortedList formats = null;
			// Only HDMI20, SDI12G and DP14 have format lists. Any other connector leaves formats
			// null, and the method returns null.
			switch ( connector )
			{
				case IoConnector.HDMI20:
					formats = OutputFormatFactorySortedList.GetFactoryFormats( FENVAVEL.Data.ConnectorType.HDMI );
					break;
				case IoConnector.SDI12G:
					formats = OutputFormatFactorySortedList.GetFactoryFormats( FENVAVEL.Data.ConnectorType.SDI );
					break;
				case IoConnector.DP14:
					formats = OutputFormatFactorySortedList.GetFactoryFormats( FENVAVEL.Data.ConnectorType.DisplayPort );
					break;
			}

			if( formats != null )
			{
				// An exact match needs the same width, height and integer refresh rate. The cast
				// truncates, so a 59.94 Hz format compares as 59.
				var format = formats.Values.FirstOrDefault( f => f.HActive == resolution.Width && f.VActive == resolution.Height && (int)f.RefreshRate == refreshRate );
				if( format == null )
				{
					//determine closest width and get that format 
					if( resolution.Width >= formats.Values.Max( f => f.HActive ) )
					{
						format = formats.Values.OrderBy( f=> f.HActive ).LastOrDefault();
					}
					else if( format == null && resolution.Width < formats.Values.Min( f => f.HActive ) )
					{
						format = formats.Values.OrderBy( f => f.HActive ).FirstOrDefault();
					}
                    else if (format == null )
					{
						format = formats.Values.Where( f => f.HActive >= resolution.Width ).OrderBy( f => f.HActive ).FirstOrDefault();
					}
				}


				if( format != null )
				{
					var result = new OutputConfig();
					// A new OutputConfig is filled from the factory format.
					result.CopyFrom( format );
					return result;
				}
			}

			return null;
		}

		public static void WriteToExcel( SyrovioConfiguration syrovioConfig, string fileName = "SyrovioConfigDump.xlsx" )
		{
			// Nothing is written unless a debugger is attached.
			if( Debugger.IsAttached )
			{
				Dictionary<string, IEnumerable> sheets = new();
				sheets.Add( "FrameConfigs", syrovioConfig.FrameConfigs.ToList() );
				sheets.Add( "Pixelspaces", syrovioConfig.PixelSpaces.ToList() );
				sheets.Add( "BackgroundContents", syrovioConfig.BackgroundContents.ToList() );
				sheets.Add( "InputConfigs", syrovioConfig.InputConfigs.ToList() );
				sheets.Add( "OutputConfigs", syrovioConfig.OutputConfigurations.ToList() );
				sheets.Add( "MixEffects", syrovioConfig.MixEffects.ToList() );


				var dumpPath = Calrevel.Constants.DataDumpsFolder;
				var dumpFile = Path.GetFileNameWithoutExtension( fileName );
				// Adds a local timestamp before the extension, so each dump gets its own file name
				// in the dumps folder.
				dumpFile += "_" + DateTime.Now.ToString( "yyyyMMdd_HHmmss" ) + Path.GetExtension( fileName );
				dumpFile = Path.Combine( dumpPath, dumpFile );
				try
				{
					ExcelExporter.ExportMultipleCollectionsToExcel( sheets, dumpFile, 1, false );
					if( Debugger.IsAttached )
						Process.Start( new ProcessStartInfo { FileName = dumpFile, UseShellExecute = true } );
				}
				catch (Exception ex)
				{
					System.Diagnostics.Debug.WriteLine( ex.Message );
				}
			}
		}

		public static void WriteToExcel( Configurator sys, string fileName = "ConfiguratorDump.xlsx" )
		{
			if ( Debugger.IsAttached )
			{
				Dictionary<string, IEnumerable> sheets = new();
				sheets.Add( "Frames", sys.Frames.ToList() );
				sheets.Add( "Pixelspaces", sys.PixelSpaces.ToList() );
				sheets.Add( "BackgroundSources", sys.BackgroundSources.ToList() );
                sheets.Add( "BackgroundSourceInputs", sys.BackgroundInputs.ToList() );
				sheets.Add( "Channels", sys.Channels.ToList() );
                sheets.Add( "OpMon", sys.OpMonitors.ToList() );

				var dumpPath = Calrevel.Constants.DataDumpsFolder;
				var dumpFile = Path.GetFileNameWithoutExtension( fileName );
				dumpFile += "_" + DateTime.Now.ToString( "yyyyMMdd_HHmmss" ) + Path.GetExtension( fileName );
				dumpFile = Path.Combine( dumpPath, dumpFile );
				try
				{
					ExcelExporter.ExportMultipleCollectionsToExcel( sheets, dumpFile, 0, false );
					if( Debugger.IsAttached )
						Process.Start( new ProcessStartInfo { FileName = dumpFile, UseShellExecute = true } );
				}
				catch ( Exception ex )
				{
					System.Diagnostics.Debug.WriteLine( ex.Message );
				}
			}
		}


		public static List<int> GetFrameGroupMasterIds(Configurator sys)
        {
            // Gives each master id once, in order of first appearance in the frame list.
            return sys.Frames.Select(f => f.RenewalMasterId).Distinct().ToList();
        }

		public static List<(int masterId, int count, RectangleI aor)> GetFrameGroups( Configurator sys )
		{
			var ids = GetFrameGroupMasterIds( sys );
			var result = new List<(int masterId, int count, RectangleI aor)>();
			foreach ( var masterId in ids )
            {
				// Count is the number of frames that name this master, and aor is taken from the
				// first of them, so later frames in the group may differ from it.
				var fg = sys.Frames.First( f => f.RenewalMasterId == masterId );
                var aor = sys.Frames.First( f => f.RenewalMasterId == masterId ).AOR.Relative;
                var count = sys.Frames.Count( f => f.RenewalMasterId == masterId );
				result.Add( (masterId, count, aor) );
            }
			return result;
		}

        public static void SetFrameGroup(Configurator sys, int masterId, int frameCount, RectangleI rect )
		{
            // Assumes the group's frames sit at consecutive list indices starting at the master's
            // index. For example, masterId 3 with count 3 updates frames 3, 4 and 5.
            for( int i = masterId; i < masterId + frameCount; ++i )
            {
                sys.Frames[i].RenewalMasterId   = masterId;
                sys.Frames[i].AOR.Relative  = rect;
            }
		}

        public static void SetupLabConfiguration( Configurator sys, int configId, bool dumpExcel )
		{

			sys.ClearAllData();

			// Six frames are added and then allocated before the chosen layout is applied. A
			// configId outside 1–4 keeps just these six frames.
			sys.Frames.Add( new FrameProperties( 0 ) );
			sys.Frames.Add( new FrameProperties( 1 ) );
			sys.Frames.Add( new FrameProperties( 2 ) );
			sys.Frames.Add( new FrameProperties( 3 ) );
            sys.Frames.Add(new FrameProperties(4));
            sys.Frames.Add(new FrameProperties(5));
            
            sys.AllocateAll();


			switch ( configId )
			{
                case 1:
				{
					sys.MixEffectUhdCount = 3;
					sys.MixEffectHdCount  = 4;
					sys.MixEffectFrameRate = 60;
					sys.FrameRate = 60;
                    // Writing the field directly changes the flag without the reallocation that
                    // the IsAorDynamic setter would start.
                    _isAorDynamic = false;

                    sys.PreferredCanvasOutputsPerFrameGroup     = 2;
					sys.PreferredLayersPerGroup = 4;
					sys.PreferredBackgroundSourcesPerCanvasOutput = 2;
                    if (!_autoConfigure)
                    {
                        sys.AddFrameGroupToConfiguration(0, 1, new RectangleI(0 * 7680, 0, 7680, 2160));
                        sys.AddFrameGroupToConfiguration(1, 1, new RectangleI(1 * 7680, 0, 7680, 2160));
                        sys.AddFrameGroupToConfiguration(2, 1, new RectangleI(2 * 7680, 0, 7680, 2160));
                        sys.AddFrameGroupToConfiguration(3, 1, new RectangleI(3 * 7680, 0, 7680, 2160));
                        sys.AddFrameGroupToConfiguration(4, 1, new RectangleI(4 * 7680, 0, 7680, 2160));
                    }


					// Ten 3840-wide tiles in one row give a 38400×2160 pixel space.
					LabCfg_AddPixelspace_and_OpMon( sys, h: 10 ,v: 1, withOpMon: true );
					LabCfg_AddBackground( sys, sys.PixelSpaces[0], 2 );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddOpMon( sys, sys.PixelSpaces[0] );
				}
				break;
				case 2:
				{
					sys.MixEffectUhdCount = 3;
					sys.MixEffectHdCount  = 4;
					sys.MixEffectFrameRate = 60;
					sys.FrameRate = 60;
					// Two groups of three frames, each group covering one 15360-wide strip side by
					// side.
					sys.AddFrameGroupToConfiguration( 0, 3, new RectangleI(0* 15360, 0, 15360, 2160 ) );
					sys.AddFrameGroupToConfiguration( 3, 3, new RectangleI(1* 15360, 0, 15360, 2160 ) );
					LabCfg_AddPixelspace_and_OpMon( sys, h: 8, v: 1, withOpMon: true  );
					LabCfg_AddBackground( sys, sys.PixelSpaces[0], 2 );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddOpMon( sys, sys.PixelSpaces[0]);
				}
				break;
				case 3:
				{
					sys.MixEffectUhdCount  = 3;
					sys.MixEffectHdCount = 4;
					sys.MixEffectFrameRate = 60;
					sys.FrameRate = 60;
					// Four single-frame groups in a 2×2 grid of 15360×2160 areas, to match the 8×2
					// pixel space below.
					sys.AddFrameGroupToConfiguration( 0, 1, new RectangleI( 0,     0, 15360, 2160 ) );
					sys.AddFrameGroupToConfiguration( 1, 1, new RectangleI( 15360, 0, 15360, 2160 ) );
					sys.AddFrameGroupToConfiguration( 2, 1, new RectangleI( 0,	 2160, 15360, 2160 ) );
					sys.AddFrameGroupToConfiguration( 3, 1, new RectangleI( 15360, 2160, 15360, 2160 ) );
					LabCfg_AddPixelspace_and_OpMon( sys, h: 8, v: 2, withOpMon: true  );
					LabCfg_AddBackground( sys, sys.PixelSpaces[0], 1 );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddMultiviewer( sys );
					LabCfg_AddOpMon( sys, sys.PixelSpaces[0]);
				}
				break;
				case 4:
				{
					sys.MixEffectUhdCount = 4;
					sys.MixEffectHdCount = 4;
					sys.MixEffectFrameRate = 60;
					sys.FrameRate = 60;
                    sys.AddFrameGroupToConfiguration( 0, 1, new RectangleI(0* 7680, 0, 7680, 2160));
                    sys.AddFrameGroupToConfiguration( 1, 1, new RectangleI(1* 7680, 0, 7680, 2160));
                    sys.AddFrameGroupToConfiguration( 2, 1, new RectangleI(2* 7680, 0, 7680, 2160));
                    sys.AddFrameGroupToConfiguration( 3, 1, new RectangleI(3* 7680, 0, 7680, 2160));
					LabCfg_AddPixelspace_and_OpMon( sys, h: 8, v: 1, withOpMon: true  );
					LabCfg_AddBackground( sys, sys.PixelSpaces[0], 2 );
					LabCfg_AddOpMon( sys, sys.PixelSpaces[0]);
				}
				break;
			}
            if (_autoConfigure)
            {
                AutoConfigure();
            }
            // A final allocation over everything added above. The result is then converted and
            // kept in the static field.
            sys.AllocateAll();

			_syrovioConfig = Converters.ConfiguratorToSyrovioConfigurationConverter.ToSyrovioConfiguration( sys );

            if (dumpExcel)
			{
				try
				{
					WriteToExcel( sys, $"LabConfig_{configId}_Configurator.xlsx" );
					WriteToExcel( _syrovioConfig, $"LabConfig_{configId}_SyrovioConfiguration.xlsx" );
				}
				catch ( Exception ex )
				{
					System.Diagnostics.Debug.WriteLine( ex.Message );
					//perhaps the file is open and in use.  Just ignore it.
				}
			}
		}

        private static void AutoConfigure()
        {
        }

        public static void LabCfg_AddPixelspace_and_OpMon( Configurator sys, int h, int v, int hActive = 3840, int vActive = 2160, bool withOpMon = true )
		{
			// The pixel space uses id 0 and UNK connector, so any connector can serve its tiles.
			// The frame rate is fixed at 60.
			var ps = new PixelSpaceProperties( 0 )
			{
				HActive = hActive,
				VActive = vActive,
				HCount = h,
				VCount = v,
				FrameRate = 60,
				Connector = IoConnector.UNK,
				WithPreview = withOpMon,
			};
			sys.PixelSpaces.Add( ps );
			sys.AllocateAll();
		}

		public static void LabCfg_AddBackground( Configurator sys, PixelSpaceProperties ps, int perOutput )
		{
			// Ids start from 0 on each call, and the name uses the id after it is increased, so
			// two sources are named BG-1 and BG-2.
			var id = 0;
			for( int i = 0; i < perOutput; i++ )
			{
				// Each source copies the pixel space's grid, rate and connector and links to it
				// directly, so GetPixelSpaceMatching is not needed for it.
				var bs = new BackgroundSourceProperties(id++)
				{
					Name = $"BG-{id}",
					HActive = ps.HActive,
					VActive = ps.VActive,
					HCount = ps.HCount,
					VCount = ps.VCount,
					FrameRate = ps.FrameRate,
					IsFractional = ps.IsFractional,
					Connector = ps.Connector,
					PixelSpace = ps,
				};
				sys.BackgroundSources.Add( bs );
			}
			sys.AllocateAll();
		}

		public static void LabCfg_AddOpMon( Configurator sys, PixelSpaceProperties ps )
		{
			// Added directly with id -1 and no channel. The AllocateAll call that follows clears
			// the OpMonitors list on reset.
			var opmon = new OpMonitorProperties(-1)
			{
				Connector = IoConnector.UNK,
				PixelSpace = ps,
			};
			sys.OpMonitors.Add( opmon );
			sys.AllocateAll();
		}

        public static void LabCfg_AddMultiviewer( Configurator sys )
        {
            // The id is the current count, and the name is one higher. For example, the first
            // multiviewer gets id 0 and the name MV1.
            var mv = new MultiviewerProperties(sys.Multiviewers.Count)
            {
                Name = $"MV{sys.Multiviewers.Count + 1}",
                Connector = IoConnector.HDMI20,
            };
            sys.Multiviewers.Add( mv );
            sys.AllocateAll();
        }
        public static Configurator Create()
        {
            // Replaces the shared Configurator, so the bandwidth properties report on the new
            // object from now on.
            _sys = new Configurator();
            return _sys;
        }

    }
}
