/*
 * Declares server-level enums. CustomFlags are bit flags, so both repeater-off options can be set
 * together as 3.
 */
using System;

namespace Calrevel
{
	public enum SystemLayerMode
	{
		Layers = 0,
		MixEffects,
	}

	[Flags]
	public enum CustomFlags
	{
		None = 0,
		DisableRepeaterOffMode = 1,
		EnableRepeaterOffMode = 2,
	}

	public enum KnownFileSystemPath
	{
		OSRoot = 0,
		DataRoot,
		ConfigRoot,
		ServerApp,
		VersionUpdate,
		Stills,
	}

	public enum RegisterSetOptions
	{
		Overwrite = 0,
		Insert,
	}
}
