using System.Net;

namespace Calrevel.Common
{
	#region Event Handlers
	public delegate void BackupRestoreEventHandler (IPAddress sender, int progress, string message);

	/// <summary>
	/// One handler covers both edges: pressed tells a press apart from a release.
	/// </summary>
	public delegate void ButtonPressHandler (int portID, int buttonIndex, bool pressed);

	public delegate void ClockSourceEventHandler (object sender, ClockSourceEventArgs args);

	public delegate void DataObjectChangeHandler (object sender, DataObjectChangedEventArgs e);

	public delegate void HardwareStatusDataEventHandler (int index, byte[] data);

	public delegate void InterruptEventHandler (object sender, InterruptEventArgs e);

	public delegate void LayerEventHandler (object sender, LayerEventArgs e);

	public delegate void NetworkUpdatedHandler (object sender, NetworkUpdatedEventArgs args);

	public delegate void OnApplyTreatmentEventHandler (object sender, ApplyTreatmentEventArgs e);
	#endregion

	#region Enumerators
	public enum CalcType
	{
		Linear				= 0,
		Velocity,
		Bezier,
		Hermite
	}

	/// <summary>
	/// Off is the zero default, so an unset clone mode is off.
	/// </summary>
	public enum CloneMode
	{
		Off,
		Offset,
		Mirror
	}

	/// <summary>
	/// Disconnected is the zero default, so an unset status reads as Disconnected, not Unknown.
	/// </summary>
	public enum ConnectionStatus
	{
		Disconnected,
		Connected,
		Unknown
	}

	public enum CropAnchorTypes
	{
		WindowCenter = 0,
		InputCenter
	}
	
	public enum DeviceTypes
	{
		LYR				= 0,
		DLYR,
		MIXR
	}
	
	public enum HardwareTransitionType
	{
		Dissolve		= 0,
		WipeLeftToRight,
		WipeRightToLeft,
		WipeTopToBottom,
		WipeBottomToTop
	}

	/// <summary>
	/// The explicit 3 on EngineeringTestMode equals its implicit position, so the numbering stays 0
	/// to 3.
	/// </summary>
	public enum HDCPMode
	{
		Disabled = 0,							// All HDCP capabilities disabled.
		Enabled,								// HDCP enabled. Add additional HDCP capabilities.
		RepeaterOffMode,						// Repeater off mode overrides all HDCP functionality.
		EngineeringTestMode = 3					// This is for engineering use only to test keys directly.
	}

	/// <summary>
	/// OFF is the zero default, so a new or unset layer is on neither bus.
	/// </summary>
	public enum LayerBus
	{
		/// <summary>
		/// Not part of the program or preview bus
		/// </summary>
		OFF = 0,
		PVW,
		PGM
	}

	/// <summary>
	/// Top is the zero default bus.
	/// </summary>
	public enum MixEffectBus
	{
		Top,
		Bottom
	}

	public enum MixEffectResolution
	{
		HD,
		UHD
	}

	/// <summary>
	/// The values are fixed 0x00 to 0x03 so they line up with raw status codes.
	/// </summary>
	public enum HdcpLinkStatus
	{
		/// <summary>
		/// An HDCP connection is not detected.
		/// </summary>
		NoConnectionDetected = 0x00,			
		/// <summary>
		/// HDCP mode is not enabled, therefore Rx is not detected.
		/// </summary>
		HdcpModeNotEnabled = 0x01,				
		/// <summary>
		/// Not authenticated:  Rx capability is detected, but a protocol failure has disabled 
		/// protected mode, which results in a blank HDMI output.
		/// </summary>
		NotAuthenticated = 0x02,				
		/// <summary>
		/// Authenticated:  Rx is detected and protected mode is enabled, which results in a 
		/// black screen if an HDCP capable receiver is not connected.
		/// </summary>
		Authenticated = 0x03
	}

	public enum LayerMode
	{
		Layer				= 0,
		MixEffect			= 1
	}

	public enum MixEffectType
	{
		Normal,
		Background,
		Aux
	}

	public enum MixerTransType
	{
		Mix					= 0,
		Morph
	}

	public enum OsdOutputMode
	{
		Unknown				= 0,
		MultiViewer,
		OpMon
	}

	public enum ShapeSource
	{
		//CAUTION - values like this are used in persistence to define automatic behavior - each value
		//must forever mean the same thing.

		/// <summary>
		/// A simple rectangle will be made to match the mask exactly.
		/// </summary>
		Rectangle = 0,
		/// <summary>
		/// A predefined shape from PreDefinedShapes. Shape will match mask exactly.
		/// </summary>
		ShapeType = 1,
		/// <summary>
		/// Reference a 1bpp bitmap from disk.
		/// </summary>
		CustomFile = 2,
		NONE = 255		// no shape: what the desktop client shows while the border's outside softness is set
	}

	public enum ShapeType
	{
		//CAUTION - values like this are used in persistence to define automatic behavior - each value
		//must forever mean the same thing.

		Callout_Rough = 0,
		Callout_Round = 1,
		Callout_Fine = 2,
		Ellipse = 3,
		Half_Circles = 4,
		Simple_Spikes = 5,
		Talking_Balloon_Left = 6,
		Talking_Balloon_Right = 7,
		Thought_Balloon_Left = 8,
		Thought_Balloon_Right = 9,
		Rectangle_Rounded = 10,
		Star_Five_Sided = 11,
		Star_Six_Sided = 12,
		Star_Seven_Sided = 13,
		Triangle = 14
	}

	public enum ResizeOrigin
	{
		Center = 0,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	/// <summary>
	/// AutoLinkAndDefrag is AutoLink | Defrag, so test each bit with HasFlag rather than comparing
	/// for equality.
	/// </summary>
	[System.Flags]
	public enum SlaveLayerLinkingMode
	{
		None            = 0,
		AutoLink        = 1,
		Defrag          = 2,
		AutoLinkAndDefrag = 3
	}

	/// <summary>
	/// All is 7, the OR of every flag. A new flag needs the next power of two and must also be
	/// added to All.
	/// </summary>
	[System.Flags]
	public enum SlaveLayerFlags
	{
		None			= 0,
		PixelSpace		= 1,
		SizePos			= 2,
		Content			= 4,
		All				= PixelSpace | SizePos | Content
	}

	/// <summary>
	/// Values are implicit from SolidColor = 0, so their order must not change.
	/// </summary>
	public enum TextureFillSource
	{
		SolidColor		= 0,	// FillColor property describes color to use.
		TextureType,			// A predefined texture from PreDefinedTextures. FillColor=black, Opacity=100.
		CustomFile				// Reference an XRGB 32bpp image via file from disk. 
								// NOTE: Use the images actual alpha channel as the combining opacity.
								// FillColor/Opacity are ignored.
	}

	public enum TextureTileMode
	{
		Tile			= 0,
		Stretch
	}

	/// <summary>
	/// A predefined border texture; its members are not known here, values travel as a byte.
	/// </summary>
	public enum TextureType
	{
	}

	#endregion
}
