/*
 * Gathers shared hardware-facing contracts: a flags enum and delegate for raw configuration bytes,
 * event providers, the hardware and init lifecycles, one-facet output-configuration interfaces,
 * and enums for video input, output and format settings. Many enums rely on implicit numbering
 * after a zero first member.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Drawing;

namespace Calrevel.Common
{
	#region HardwareConfigData Attributes
	/// <summary>
	/// Receives raw configuration bytes together with the source that produced them. The source
	/// value may combine flags.
	/// </summary>
	public delegate void HardwareConfigDataEventHandler (HardwareConfigDataSource source, byte[] data);

	/// <summary>
	/// These are flags stored in a byte. HAL and Frame are separate bits, so both together read as
	/// 0x03, and None means neither.
	/// </summary>
	[Flags]
	public enum HardwareConfigDataSource : byte
	{
		None = 0X00,
		/// <summary>
		/// Hardware Abstraction Layer (Internal Switcher)
		/// </summary>
		HAL = 0X01,
		/// <summary>
		/// Eureka Video Frame
		/// </summary>
		Frame = 0X02
	}
	#endregion

	#region Interfaces
	public interface IClockSourceProvider
	{
		event ClockSourceEventHandler	ClockSourceUpdate;
	}

	/// <summary>
	/// This interface is internal to the assembly. Freeze support and state are queried and set
	/// separately for each mix effect bus.
	/// </summary>
	internal interface IFreezableMixEffect
	{
		bool InputAFrozen							{ get; }
		bool InputBFrozen							{ get; }
		bool ContentSupportsFreeze(MixEffectBus bus);
		bool SetFreeze(MixEffectBus bus, bool freeze);
		bool GetFreeze(MixEffectBus bus);
	}

	/// <summary>
	/// Supplies the current front-panel text lines and takes either a full presentation or a fixed
	/// display command. Button presses are raised with the port, the button index and the pressed
	/// state.
	/// </summary>
	public interface IFrontPanelHardwareProvider
	{
		// Front Panel Text
		IEnumerable<string>	CurrentText					{ get; }
		void				UpdateFrontPanel			(Calrevel.FrontPanel.FrontPanelPresentation presentation);
		void				UpdateFrontPanel			(FrontPanelDisplayCommand command);
		event ButtonPressHandler FrontPanelButtonPressed;
	}

	/// <summary>
	/// Calls run in this order: Startup, AppInit, repeated VerticalInterruptProcessing with a
	/// running count, then Shutdown.
	/// </summary>
	public interface IHardware
	{
		/// <summary>
		/// called right before post. should be construction of stuff
		/// </summary>
		void Startup();
		/// <summary>
		/// called right after the system init (queue and timer startup)
		/// </summary>
		void AppInit();
		/// <summary>
		/// called from threadProc. this should be no-op if called before VI processing is enabled on AppInit
		/// </summary>
		void VerticalInterruptProcessing(ulong viCount);
		/// <summary>
		/// must not be called earlier
		/// </summary>
		void Shutdown();
	}

	/// <summary>
	/// Each of the four init stages returns an int.
	/// </summary>
	public interface IInit
	{
		int Post();
		int Config();
		int Program();
		int AppInit();
	}

	public interface IOutputConfigSDI
	{
		SDIMode	SDIMode 							{ get; set; }
	}
	public interface IOutputConfigTiled
	{
		int OsdThemeId								{ get; set; }
		Tiling.TileGroupConfig Full					{ get; set; }
		Tiling.TileGroupConfig[] Halves				{ get; set; }
		Tiling.TileGroupConfig[] Quarters			{ get; set; }
	}
	public interface IOutputConfigScaled
	{
		RectangleI ScaledSource						{ get; set; }
		RectangleI ScaledDest						{ get; set; }
		void SetAsScaled(IEnumerable<PixelSpace> programPixelSpaces);
	}
	/// <summary>
	/// Extends the background facet, so an aux configuration also carries BackgroundColor, which
	/// SetAsAux receives along with the source.
	/// </summary>
	public interface IOutputConfigAux : Common.IOutputConfigBackground
	{
		string AuxSource							{ get; set; }
		RectangleI AuxSourceRect					{ get; set; }
		RectangleI AuxDestRect						{ get; set; }
		void SetAsAux(Source source, Color backgroundColor);
	}
	public interface IOutputConfigStereo
	{
		StereoFirstEye StereoFirstEye				{ get; set; }
	}
	/// <summary>
	/// SetAsSourceMon has the same signature as in IOutputConfigSourceMon, so one public method can
	/// satisfy both interfaces.
	/// </summary>
	public interface IOutputConfigMultiviewer
	{
		void SetAsOpMon(IEnumerable<PixelSpace> programPixelSpaces,
		                IEnumerable<PixelSpace> previewPixelSpaces);
		void SetAsSourceMon(IEnumerable<Source> sources);
	}
	/// <summary>
	/// The program and preview pixel space ids are read-only here. SetAsOpMon takes the two pixel
	/// spaces.
	/// </summary>
	public interface IOutputConfigOpMon : Common.IOutputConfigBackground
	{
		int OpMonProgramPixelSpaceId				{ get; }
		int OpMonPreviewPixelSpaceId				{ get; }
		void SetAsOpMon(PixelSpace pgmPixelSpace, PixelSpace pvwPixelSpace);
	}
	public interface IOutputConfigSourceMon
	{
		void SetAsSourceMon(IEnumerable<Source> sources);
	}

	public interface IOutputConfigBackground
	{
		Color BackgroundColor						{ get; set; }
	}

	public interface IOutputConfigRotation
	{
		RotationMode Rotation						{ get; set; }
	}

	/// <summary>
	/// Holds the blend data plus the ids of the outputs adjacent on the left and on the right.
	/// </summary>
	public interface IOutputConfigBlend
	{
		BlendData Blends							{ get; set; }
		int LeftBlendAdjacentOutputID				{ get; set; }
		int RightBlendAdjacentOutputID				{ get; set; }
	}
	public interface IOutputConfigColorLevels
	{
		ColorLevelsData Levels						{ get; set; }
	}
	public interface IOutputConfigMST
	{
		MST MST										{ get; set; }
	}

	public interface IRegister
	{
		int RegisterID								{ get; set; }
	}
	#endregion

	#region Enumerations
	public enum DCPulsePos
	{
		OnBackPorch			= 0,
		OnSync
	}
	public enum DCRestoreMode
	{
		Automatic			= 0,
		Manual
	}
	/// <summary>
	/// Bypass is 4 by implicit numbering from IntToProg at 0.
	/// </summary>
	public enum DIMode
	{
		IntToProg			= 0,	// Interlaced to Progressive
		FieldMerge,
		FilmRateDC,
		FilmRateDCPSF,
		Bypass
	}
	/// <summary>
	/// Every member has an explicit value from 0 to 11, so reordering the lines keeps the values
	/// unchanged.
	/// </summary>
	public enum FrontPanelDisplayCommand
	{
		Initializing					= 0,
		InitializingUSB					= 1,
		InitializingChannels			= 2,
		Status							= 3,
		FirmwareUpdateBegin				= 4,
		FirmwareUpdateComplete			= 5,
		ErasePromsBegin						= 6,
		ErasePromEnd					= 7,
		NetworkSuccess					= 8,
		NetworkError					= 9,
		MissingLicense					= 10,
		DeepPowerCycleRequired			= 11,
	}
	public enum InputSyncType
	{
		SOG					= 0,
		Separate,
		CSync,
		AutoDetect,
		TriLevel
	}
	public enum OutputEq
	{
		OFF					= 0,
		HalfLine,
		FullLine
	}
	/// <summary>
	/// Values run from 0 to 10 in declaration order, so Still is 9 and BGContent is 10.
	/// </summary>
	public enum RegTypes
	{
		Effect				= 0,
		DDR,
		Layout,
		TransDur,
		CmdKey,
		Treat,
		Source,
		FuncKey,
		Device,
		Still,
		BGContent
	}

	public enum TransType
	{
		MixOn = 0,
		MixOff = 1,
	}

	/// <summary>
	/// Only the first member is pinned, so each format's value is its position. For example,
	/// VF_VGA_60 is 3 and VF_2160p_60 is 75.
	/// </summary>
	public enum VideoFormatType
	{
		VF_640x350_85 = 0,
		VF_640x400_85,
		VF_720x400_85,
		VF_VGA_60,
		VF_VGA_72,
		VF_VGA_75,
		VF_VGA_85,
		VF_NTSC_30,
		VF_525p_60,
		VF_848x480_60,
		VF_852x480_60,
		VF_PAL_50,
		VF_625p_60,
		VF_SVGA_56,
		VF_SVGA_60,
		VF_SVGA_72,
		VF_SVGA_75,
		VF_SVGA_85,
		VF_960x540_60,
		VF_1024x576_60,
		VF_1024x576_72,
		VF_XGAi_43,
		VF_XGA_60,
		VF_XGA_70,
		VF_XGA_75,
		VF_XGA_85,
		VF_720p_50,
		VF_720p_59,
		VF_720p_60,
		VF_1280x768_56,
		VF_1280x768_60,
		VF_1152x864_75,
		VF_1360x765_60,
		VF_1365x768_60,
		VF_1366x768_60,
		VF_1280x960_60,
		VF_1280x960_85,
		VF_SXGA_60,
		VF_SXGA_75,
		VF_SXGA_85,
		VF_1360x1024_75,
		VF_1366x1024_60,
		VF_1400x1050_59,
		VF_1400x1050_60,
		VF_1680x1050_60,
		VF_UXGA_60,
		VF_UXGA_65,
		VF_UXGA_70,
		VF_UXGA_75,
		VF_UXGA_85,
		VF_1080p_23,
		VF_1080i_24,
		VF_1080p_24,
		VF_1080i_25,
		VF_1080p_25,
		VF_1080i_29,
		VF_1080i_30,
		VF_1080p_30,
		VF_1080p_50,
		VF_1080p_59,
		VF_1080p_60,
		VF_1920x1080_60,
		VF_1920x1200_60,
		VF_1792x1344_60,
		VF_1792x1344_75,
		VF_2048x1200_60,
		VF_1856x1392_60,
		VF_1856x1392_75,
		VF_1920x1440_60,
		VF_1920x1440_75,
		VF_QXGA_60,
		VF_2560x1600_60,
		VF_UHD_30,
		VF_UHD_60,
		VF_2160p_30,
		VF_2160p_60
	}
	#endregion
}
