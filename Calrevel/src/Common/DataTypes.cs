namespace Calrevel.Common
{
	/// <summary>
	/// The kinds of system data a change notice or a configuration transfer covers. Flags: a
	/// notice may name several kinds at once, All names every kind. Sent over the network as an
	/// int, so a value must keep its bit.
	/// </summary>
	[System.Flags]
	public enum DataTypes
	{
		None				= 0,
		Sources				= 1 << 0,
		Treatments			= 1 << 1,
		Stills				= 1 << 2,
		PlayItems			= 1 << 3,
		CommandKeys			= 1 << 4,
		FunctionKeys		= 1 << 5,
		ConsoleLayouts		= 1 << 6,
		Devices				= 1 << 7,
		BackgroundSources	= 1 << 8,
		BackgroundStills	= 1 << 9,
		BackgroundContent	= 1 << 10,
		BasicPresets		= 1 << 11,
		Effects				= 1 << 12,
		FrameConfigs		= 1 << 13,
		InputConfigs		= 1 << 14,
		OutputConfigs		= 1 << 15,
		PixelSpaces			= 1 << 16,
		MixEffects			= 1 << 17,
		Routers				= 1 << 18,
		Multiviewers		= 1 << 19,
		Edids				= 1 << 20,
		Tiling				= 1 << 21,
		TilingPreset		= 1 << 22,
		LayoutManager		= 1 << 23,
		DigitalDesk			= 1 << 24,
		Scripts				= 1 << 25,
		Layers				= 1 << 26,

		// Names the desktop client uses for the same kinds
		PixelSpace			= PixelSpaces,
		Presets				= BasicPresets,
		Commands			= CommandKeys,
		Inputs				= InputConfigs,
		Outputs				= OutputConfigs,
		Frames				= FrameConfigs,
		Keyframes			= Effects,
		MixEffectData		= MixEffects,
		TiledOutputPreset	= TilingPreset,

		All					= int.MaxValue
	}
}
