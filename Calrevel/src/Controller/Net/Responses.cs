/*
 * Declares IP packet type bytes, per-port status codes and self-test results, plus delegates for
 * refresh packets and received status addresses.
 */
namespace Calrevel.Controller.Net
{

	#region Enumerators
	public enum IPPacketType
	{
		Refresh				= 0xC1,
		Config				= 0xC2,
		Status				= 0xC3
	}
	/// <summary>
	/// Values 0x01 to 0x04 name a module type, while 0xFC to 0xFF report timeouts, checksum errors,
	/// no response or configuring.
	/// </summary>
	public enum PortStatus
	{
		Disabled			= 0X00,
		Mod_2x8D			= 0X01,
		Mod_4x4D			= 0X02,
		Mod_4x4				= 0X03,
		Mod_EncAnalogD		= 0X04,
		LCD_Timeouts		= 0xFC,
		ChkSumErrors		= 0xFD,
		NoResponse			= 0xFE,
		Configuring			= 0xFF
	}
	public enum TestResult_I2CProm
	{
		Pass								= 0,
		BusNotReady					= 1,
		BusReadyNoAck				= 2,
		BusNotReadyNoAck			= 3
	}
	public enum TestResult_LXT972A
	{
		Pass								= 0,
		Fail								= 1
	}
	#endregion

	#region Event Handlers
	public delegate void RefreshPacketHandler (IPRefreshPacket pkt);

	public delegate void RxStatus (string address);
	#endregion
}
