using System;

namespace FENVAVEL.Smpte
{
	// Re-Ordered from the Spec, please do not change the ints
	// Future Standards should be added at then end.
	/// <summary>
	/// Currently Supported or plan for future releases.
	/// </summary>
	public enum Standards
    {
        /// <summary>
        /// The integer values may be stored or exchanged, so existing members keep their numbers.
        /// New standards go at the end.
        /// </summary>
        Unknown = 0,
        BT601,
        BT709,
        BT2020,
        BT1769,
        ST292_1,
        ST292_2,
        ST424,
        ST2081,
        ST296,
        ST274,
        ST2036_1,
        ST2036_2,
        ST2048_1,
        ST2048_2,
        ST425_5,
        ST435_1,
        ST435_2,
        ST372
    }

	/// <summary>
	/// Each member is a single bit, so several depths can share one byte mask.
	/// </summary>
	public enum PixelDepth: byte 
	{
		CDB_8_Bits = 0x01,
		CDB_10_Bits = 0x02,
		CDB_12_Bits = 0x04
	}

	/// <summary>
	/// The Signal Samples Supported by the Active Standard and Link Configuration.
	/// </summary>
	public enum SignalSampling: byte
	{
		/// <summary>
		/// Each member is a single bit, so supported samplings can be combined into one byte mask.
		/// </summary>
		RGB_444 = 0x01,
		YCC_444 = 0x02,
		YCC_422 = 0x04,
		YCC_420 = 0x08,
		RGBA_4444 = 0x10
	}

	/// <summary>
	/// Ordered from slowest to fastest link rate. BR_Unknown is zero, so it is the default.
	/// </summary>
	public enum SDIBitRates
    {
        BR_Unknown = 0,
        BR_SD,
        BR_ED,
        BR_HD,
        BR_3G,
        BR_6G,
        BR_10G,
        BR_12G
    }

    public enum LinkType
    {
        /// <summary>
        /// Single is zero, so an unset LinkType reads as Single.
        /// </summary>
        Single = 0,
        Dual,
        Quad
    }
}
