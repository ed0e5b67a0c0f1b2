using System;
using System.Diagnostics;

using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.Compositor.Hardware
{
	/// <summary>
	/// Every call spawns an external i2c process and waits for it, so each LED change that gets
	/// through the cache blocks the caller until that process exits.
	/// </summary>
	[Obsolete]
	public class OldLedController
	{
		public enum LedColor { Off, Red, Green, Blue, Yellow }
		/// <summary>
		/// The order of these members must match the rows of _netLedAddresses, because the enum
		/// value is used as the index.
		/// </summary>
		public enum NetLed { A_Left, A_Right, B_Left, B_Right };

		/// <summary>
		/// Each LED has several colour registers starting at Register. SetLed picks one by adding
		/// the LedColor offset.
		/// </summary>
		private record struct AddressEntry(
			int Device,     // a value for the -y argument of the i2cset command
			int BusAddr,    // The value for the device argument of the i2cset command.
			int Register);  // the base register for each LED

		private const string _fmcI2cSetCommand = "/usr/bin/cy-i2cset";
		private const string _i2cSetCommand = "/usr/sbin/i2cset";
		/// <summary>
		/// Row i is the LED for index i in the matching Set method. Rows with the same device, bus
		/// address and register drive the same physical LED.
		/// </summary>
		private static readonly AddressEntry[] _hdmiInputLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    0,         20,       11 ),    // In A - maps to Rx 1
            new AddressEntry(    0,         20,       17 ),    // In B - maps to Rx 2
            new AddressEntry(    1,         20,       11 ),    // In C - maps to Rx 3
            new AddressEntry(    1,         20,       17 )     // In D - maps to Rx 4
        ];

		private static readonly AddressEntry[] _hdmiOutputLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    0,         20,       14 ),    // Out 1 - maps to Tx 1
            new AddressEntry(    0,         20,       20 ),    // Out 2 - maps to Tx 2
            new AddressEntry(    1,         20,       14 ),    // Out 3 - maps to Tx 3
            new AddressEntry(    1,         20,       20 )     // Out 4 - maps to Tx 4
        ];

		private static readonly AddressEntry[] _hidInputLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    1,         20,       11 ),    // Console In A
            new AddressEntry(    1,         20,       14 ),    // Console In B
            new AddressEntry(    1,         20,       17 ),    // Console In C
            new AddressEntry(    1,         20,       20 )     // Console In D
        ];

		private static readonly AddressEntry[] _hidOutputLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    1,         21,       11 ),    // Console Out 1
            new AddressEntry(    1,         21,       14 ),    // Console Out 2
            new AddressEntry(    1,         21,       17 ),    // Console Out 3
            new AddressEntry(    1,         21,       20 )     // Console Out 4
        ];

		// First values are output LEDs
		private static readonly AddressEntry[] _sdiLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    0,         21,       11 ),    // Out 1
            new AddressEntry(    0,         21,       14 ),    // Out 2
            new AddressEntry(    0,         21,       17 ),    // Out 3
            new AddressEntry(    0,         21,       20 ),    // Out 4

			// Next values are input LEDs
			new AddressEntry(    0,         20,       11 ),    // In 1 
            new AddressEntry(    0,         20,       14 ),    // In 2
            new AddressEntry(    0,         20,       17 ),    // In 3
            new AddressEntry(    0,         20,       20 )     // In 4
        ];

		private static readonly AddressEntry[] _netLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    1,         20,       14 ),    // Left A
            new AddressEntry(    1,         20,       11 ),    // Right A
            new AddressEntry(    1,         20,       20 ),    // Left B
            new AddressEntry(    1,         20,       17 )     // Right B
        ];

		private static readonly AddressEntry[] _dpTxGreenLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    0,         101,       11 ),    // Out 1
            new AddressEntry(    0,         101,       14 ),    // Out 2
            new AddressEntry(    0,         101,       17 ),    // Out3
            new AddressEntry(    0,         101,       20 )     // Out 4
        ];

		private static readonly AddressEntry[] _dpRxGreenLedAddresses = [
			/*  device      busAddr     reg */
			new AddressEntry(    0,         101,       23 ),    // In 1
            new AddressEntry(    0,         101,       26 ),    // In 2
            new AddressEntry(    0,         101,       29 ),    // In 3
            new AddressEntry(    0,         101,       32 )     // In 4
        ];

		/// <summary>
		/// These caches start all false, so a request to turn an LED off before it was ever turned
		/// on sends no command.
		/// </summary>
		private static bool[] _hdmiInputLedStatus = new bool[4];
		private static bool[] _hdmiOutputLedStatus = new bool[4];
		private static bool[] _hidInputLedStatus = new bool[4];
		private static bool[] _hidOutputLedStatus = new bool[4];
		private static bool[] _dpInputLedStatus = new bool[4];
		private static bool[] _dpOutputLedStatus = new bool[4];
		private static bool[] _sdiLedStatus = new bool[8];
		/// <summary>
		/// This starts as all Off, so SetNetLed with Off sends nothing until a different colour has
		/// been set.
		/// </summary>
		private static LedColor[] _netLedStatus = new LedColor[4];
		public static void SetHdmiInputGreenLed(int index, bool setting)
		{
			SetGreenLed(false, _hdmiInputLedStatus, _hdmiInputLedAddresses, index, setting);
		}

		public static void SetHdmiOutputGreenLed(int index, bool setting)
		{
			SetGreenLed(false, _hdmiOutputLedStatus, _hdmiOutputLedAddresses, index, setting);
		}

		public static void SetDpInputGreenLed(int index, bool setting)
		{
			SetGreenLed(false, _dpInputLedStatus, _dpRxGreenLedAddresses, index, setting);
		}

		public static void SetDpOutputGreenLed(int index, bool setting)
		{
			SetGreenLed(false, _dpOutputLedStatus, _dpTxGreenLedAddresses, index, setting);
		}

		public static void SetHidInputGreenLed(int index, bool setting)
		{
			SetGreenLed(true, _hidInputLedStatus, _hidInputLedAddresses, index, setting);
		}

		public static void SetHidOutputGreenLed(int index, bool setting)
		{
			SetGreenLed(true, _hidOutputLedStatus, _hidOutputLedAddresses, index, setting);
		}

		public static void SetSdiGreenLed(int index, bool setting)
		{
			SetGreenLed(false, _sdiLedStatus, _sdiLedAddresses, index, setting);
		}

		public static void SetNetLed(NetLed netLed, LedColor color)
		{
			// An enum value outside 0-3 is not range checked here, so the array access throws.
			int netLedIdx = (int)netLed;

			if (_netLedStatus[netLedIdx] == color)
			{
				// LED is already the right color, don't send the command.
				return;
			}
			else
			{
				// The cache is updated before the command runs, so a failed command is not retried
				// on the next identical request.
				_netLedStatus[netLedIdx] = color;
			}

			AddressEntry entry = _netLedAddresses[netLedIdx];

			// Yellow is red plus green. Each channel is either full (0x80) or off.
			int red = (color == LedColor.Red || color == LedColor.Yellow) ? 0x80 : 0;
			int green = (color == LedColor.Green || color == LedColor.Yellow) ? 0x80 : 0;
			int blue = (color == LedColor.Blue) ? 0x80 : 0;

			// Three values are written starting at the base register, one per channel: red, green,
			// blue. There is no -y flag, matching the non-HID form.
			string args = $"{entry.Device} 0x{entry.BusAddr:x} 0x{entry.Register:x} 0x{red:x} 0x{green:x} 0x{blue:x}";
			Shell("/usr/bin/cy-i2cset", args);
		}

		private static void SetGreenLed(bool isHid, bool[] statuses, AddressEntry[] registerMap, int index, bool setting)
		{
			// An out-of-range index is ignored silently. An unchanged setting sends no command.
			if (statuses.WithinCount<bool>(index) && statuses[index] != setting)
			{
				statuses[index] = setting;

				int setValue = setting ? 0x80 : 0x00;
				AddressEntry entry = registerMap[index];

				SetLed(isHid, entry, LedColor.Green, setValue);
			}
		}

		private static void SetLed(bool isHid, AddressEntry entry, LedColor ledColor, int value)
		{
			var command = isHid ? _i2cSetCommand : _fmcI2cSetCommand;
			// This relies on the LedColor order. Red gives the base register and Green gives
			// base+1, so a base of 11 with Green writes register 0x0c.
			var register = entry.Register + (int)ledColor - 1;

			// Only the HID tool is given -y. The numbers are passed as hex, for example "0 0x14
			// 0xc 0x80".
			var args = $"{(isHid ? "-y " : "")}{entry.Device} 0x{entry.BusAddr:x} 0x{register:x} 0x{value:x}";
			Shell(command, args);
		}


		// Instantiate a new Process instance for each command execution
		private static void Shell(string cmd, string args)
		{
			Process process = new Process
			{
				// Configure the process using the StartInfo properties.
				StartInfo = new ProcessStartInfo
				{
					FileName = cmd,
					Arguments = args,
					UseShellExecute = false,
					CreateNoWindow = true
				}
			};
			// The exit code is not checked, so a failed write is not reported.
			process.Start();

			// Wait for the process to exit.
			process.WaitForExit();
		}
	}
}
