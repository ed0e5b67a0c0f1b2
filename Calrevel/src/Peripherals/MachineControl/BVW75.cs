/*
 * Builds short command frames for a controlled machine, sends them through the base class's
 * transmit or retrieve calls, and turns query replies into a status or a timecode that are kept in
 * lastStatus and lastTimecode. Every frame ends in a checksum byte: the low byte of the sum of all
 * earlier bytes. The overridden checkForFailCode and validateChecksum judge incoming replies,
 * using the same checksum rule through the public static helpers.
 */
using System;
using System.Threading;

using FENVAVEL.Logging;

namespace Calrevel.Peripherals.MachineControl
{
    public class Bvw75 : Machine
    {
        public Bvw75(Transports.ITransport transport) : base(transport)
        {
            // The third byte follows the checksum rule: 0x10 + 0x01 = 0x11.
            SuccessResponse = new byte[3];
			SuccessResponse[0] = 0x10;
			SuccessResponse[1] = 0x01;
			SuccessResponse[2] = 0x11;
		}

        public override bool Shuttle(int Multiplier)
		{
			// Values outside ±255 throw before anything is sent.
			if (Multiplier > 255 || Multiplier < -255)
				throw new ArgumentOutOfRangeException("Multiplier", Multiplier, "Multiplier cannot be above 255 or below -255");
			
			Byte[] command = new byte[4];
			command[0] = 0x21;
			command[1] = (byte)(Multiplier >= 0 ? 0x13 : 0x23);
			// A negative value is sent as its bitwise complement, so -5 becomes 4 and -1 becomes
			// 0; positive 5 is sent as 5 with direction byte 0x13 rather than 0x23.
			command[2] = (byte)(Multiplier >= 0 ? Multiplier : ~Multiplier & 0x00FF);
			// The checksum slot is still zero here, so only the first three bytes are summed; the
			// same holds in every builder below.
			command[3] = getCheckSum(command);
			return transmit(command);
		}

        public override bool CueTo(Calrevel.Common.TimeCode CuePoint)
		{
			byte[] data = new byte[7];
			data[0] = 36;
			data[1] = 49;
			// The timecode is written from index 2, and the checksum at index 6 then covers
			// whatever it wrote there.
			CuePoint.ToBCDTime(data, 2);
			data[6] = getCheckSum(data);
			return transmit(data);
		}

        public override bool Eject()
		{
			Byte[] Data = new byte[3];
			Data[0] = 0x20;
			Data[1] = 0x0F;
			Data[2] = getCheckSum(Data);
			return transmit(Data);
		}

        public override bool FastForward()
		{
			Byte[] Data = new byte[3];
			Data[0] = 0x20;
			Data[1] = 0x10;
			Data[2] = getCheckSum(Data);
			return transmit(Data);
		}

        public override Common.MachineStatus GetStatus()
		{
			Byte[] ReceiveBuffer = new Byte[7];
			Byte[] Query = new Byte[4];
			Query[0] = 97;
			Query[1] = 12 + 20;
			Query[2] = 0x04;
			Query[3] = getCheckSum(Query);
			if (retrieve(Query, ReceiveBuffer))
			{
				lastStatus = Common.MachineStatus.Parse(ReceiveBuffer, 2, 0, 4);
				return lastStatus;
			}
			else
				return null;
		}

        public override Common.TimeCode GetTime()
		{
			Byte[] ReceiveBuffer = new Byte[7];
			Byte[] Data = new Byte[4];
			Data[0] = 97;
			Data[1] = 12;
			Data[2] = 3;
			Data[3] = getCheckSum(Data);
			if (retrieve(Data, ReceiveBuffer))
			{
				// If processTime rejects the reply, null is cached in lastTimecode and returned.
				lastTimecode = processTime(ReceiveBuffer);
				return lastTimecode;
			}
			else
				return null;
		}

		public override bool Play()
		{
			Byte[] Data = new Byte[3];
			Data[0] = 0x20;
			Data[1] = 0x01;
			Data[2] = getCheckSum(Data);
			return transmit(Data);
		}

        public override bool Rewind()
		{
			Byte[] Data = new Byte[3];
			Data[0] = 0x20;
			Data[1] = 0x20;
			Data[2] = getCheckSum(Data);
			return transmit(Data);
		}

        public override Boolean Still()
		{
			// Sends 0x21, 0x13, 0x00 with checksum 0x34.
			return Shuttle(0);
		}

        public override bool Stop()
		{
			Byte[] Data = new Byte[3];
			Data[0] = 0x20;
			Data[1] = 0x00;
			Data[2] = getCheckSum(Data);
			return transmit(Data);
		}

		protected Calrevel.Common.TimeCode processTime(byte[] ReceiveBuffer)
		{
			// Validate
			if (ReceiveBuffer == null) return null;
			// A valid timecode reply is exactly 7 bytes and starts with 0x74; anything else yields
			// null.
			if (ReceiveBuffer.Length != 7 || ReceiveBuffer[0] != 0x74) return null;
			// The preceeding 0x12 (byte[1]) represents "SET" status and is currently ignored

			// Create a simple timecode object
			Calrevel.Common.TimeCode TC = new Calrevel.Common.TimeCode(FrameRate, 0);
			TC.Set(ReceiveBuffer, 2);
			return TC;
		}

		protected override bool checkForFailCode(Byte[] Data, out String response)
		{
			response = String.Empty;
			if (Data == null)
			{
				response = "NAK check failed because data stream was null";
				return false;
			}

			// Check for message error indicator
			if (Data[0] != 0x11) return true;
			if (Data[1] != 0x12) return true;

			// Check for known fail codes
			switch (Data[2])
			{
				case 0x01: { response = "Error response from machine: \"Undefined Command\""; break; }
				case 0x04: { response = "Error response from machine: \"Checksum Error\""; break; }
				case 0x10: { response = "Error response from machine: \"Parity Error\""; break; }
				case 0x20: { response = "Error response from machine: \"Overrun Error\""; break; }
				case 0x40: { response = "Error response from machine: \"Framing Error\""; break; }
				case 0x80: { response = "Error response from machine: \"Timeout\""; break; }
				default: { response = "Error response from machine: \"Unknown Error (" + Data[2] + ")\""; break; }
			}
			return false;
		}

		protected override bool validateChecksum(Byte[] data, out String response)
		{
			return ValidateChecksum(data, out response);
		}

		public static bool ValidateChecksum(Byte[] data, out String response)
		{
			response = String.Empty;
			// Calculate the response checksum
			try
			{
				if (data == null)
				{
					response = "Data stream could not be validated for checksum because it was null";
					return false;
				}
				if (data.Length > 2)
				{
					// The low nibble of the first byte counts the data bytes, and 2 is added for
					// the two command bytes. For 0x74 plus 4 data bytes, length is 6, so the
					// checksum is read from index 6. For the success reply 0x10 0x01 0x11, length
					// is 2.
					int length = (data[0] & 0x0F) + 2;
					// The buffer must hold one byte past length for the checksum. Shorter input
					// falls through to the generic failure message.
					if (length < data.Length)
					{
						byte[] buffer = new byte[length];
						Array.Copy(data, 0, buffer, 0, buffer.Length);

						if (data[length] == CalculateCheckSum(buffer))
							return true;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is reported through response as a failed validation rather than
				// being rethrown.
				System.Diagnostics.Trace.WriteLine(ex.Message);
				response = ex.Message;
				return false;
			}
			response = "Checksum failed validation";
			return false;
		}

		protected Byte getCheckSum(Byte[] buf)
		{
			return CalculateCheckSum(buf);
		}

		public static byte CalculateCheckSum(Byte[] dataBuffer)
		{
			// Only the low byte is kept, so 0x21 + 0x13 + 0xFF = 0x153 gives 0x53.
			Int32 sum = 0;
			// Count the bytes
			for (Int32 i = 0; i < dataBuffer.Length; i++)
				sum += dataBuffer[i];
			// Return least-significant byte of sum
			return (byte)(sum & 0x00FF);
		}
    }
}
