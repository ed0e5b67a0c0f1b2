/*
 * Converts between these fields and a framed byte packet: start byte 0x01, protocol byte 0x52,
 * hex-ASCII session (2 chars), message ID (4) and sequence ID (4), four manufacturer bytes, the
 * message text, a two-character checksum and end byte 0x04. FromArray parses such a frame into the
 * fields. ToArray builds one, incrementing MessageID and resetting SequenceID on each call, so
 * repeated calls yield different message IDs. Equals compares the four fields.
 */
using System;
using System.Linq;
using System.Text;

namespace Calrevel.Peripherals.Routers
{
	public class EncorePacket
	{
		public EncorePacket()
		{
		}

		public EncorePacket(string message)
		{
			this.Message = message;
		}

		public EncorePacket(byte[] fromArray)
		{
			FromArray(fromArray);
		}

		public static char Delimiter
		{
			get { return '\t'; }
		}

		public Int32 SessionID = 0x3030;
		/// <summary>
		/// Starts at -1 so that the first ToArray call increments it and sends message ID 0
		/// ("0000").
		/// </summary>
		public Int32 MessageID = -1;
		public Int32 SequenceID = 0;
		public string Message = String.Empty;

		public void FromArray(byte[] bytes)
		{
			if (bytes == null)
				throw new NullReferenceException("byte array supplied was null");

			// search for start character
			bool foundStart = false;
			int pos;
			// Any bytes before the first 0x01 are ignored.
			for (pos = 0; pos < bytes.Length; pos++)
			{
				if (bytes[pos] == 0x01)
				{
					foundStart = true;
					break;
				}
			}
			if (!foundStart)
				throw new Exception("No start character received in message");

			try
			{
				// check protocol byte
				if (bytes[++pos] != 0x52)
					throw new Exception("Invalid protocol received: " + ((char)bytes[pos]));

				string sessionID = String.Empty;
				sessionID += ((char)bytes[++pos]);
				sessionID += ((char)bytes[++pos]);
				// Two hex characters, e.g. "1A" gives 26.
				SessionID = Convert.ToInt16(sessionID, 16);

				string messageID = String.Empty;
				messageID += ((char)bytes[++pos]);
				messageID += ((char)bytes[++pos]);
				messageID += ((char)bytes[++pos]);
				messageID += ((char)bytes[++pos]);
				MessageID = Convert.ToInt32(messageID, 16);

				string sequenceID = String.Empty;
				sequenceID += ((char)bytes[++pos]);
				sequenceID += ((char)bytes[++pos]);
				sequenceID += ((char)bytes[++pos]);
				sequenceID += ((char)bytes[++pos]);
				SequenceID = Convert.ToInt32(sequenceID, 16);

				// skip manufacturer specific bytes
				for (int i = 0; i < 4; i++)
					pos++;

				StringBuilder messageBuilder = new StringBuilder();

				// Collects characters up to 0x04; the last two are the checksum characters, so
				// Message excludes them. For example, "HI3F" followed by 0x04 gives "HI".
				while (pos < bytes.Length)
				{
					char current = (char)bytes[++pos];
					if (current == 0x04)
					{
						Message = messageBuilder.ToString(0, messageBuilder.Length - 2);
						byte checkSumHi = (byte)messageBuilder[messageBuilder.Length - 2];
						byte checkSumLow = (byte)messageBuilder[messageBuilder.Length - 1];
						return;
					}
					messageBuilder.Append(current);
				}
			}
			catch
			{
				throw;
			}
		}

		public byte[] ToArray()
		{
			// 1 start + 1 protocol + 2 session + 4 message + 4 sequence + 4 manufacturer + 2
			// checksum + 1 end = 19.
			const int HEADERSIZE = 19;

			byte[] packet = new byte[HEADERSIZE + Message.Length];
			int pos = 0;

			// START
			packet[pos++] = 0x01;

			// PROTOCOL
			packet[pos++] = 0x52;

			// SESSION Y2
			string sessionID = SessionID.ToString("x2").PadLeft(2, '0');
			packet[pos++] = (byte)sessionID[0];
			packet[pos++] = (byte)sessionID[1];

			// MESSAGE X4
			MessageID++;
			string messageID = MessageID.ToString("x2").PadLeft(4, '0');
			packet[pos++] = (byte)messageID[0];
			packet[pos++] = (byte)messageID[1];
			packet[pos++] = (byte)messageID[2];
			packet[pos++] = (byte)messageID[3];

			// SEQUENCE X4
			SequenceID = 0;
			string sequenceID = SequenceID.ToString("x2").PadLeft(4, '0');
			packet[pos++] = (byte)sequenceID[0];
			packet[pos++] = (byte)sequenceID[1];
			packet[pos++] = (byte)sequenceID[2];
			packet[pos++] = (byte)sequenceID[3];

			// MFG X4 FFFF
			packet[pos++] = (byte)'F';
			packet[pos++] = (byte)'F';
			packet[pos++] = (byte)'F';
			packet[pos++] = (byte)'F';

			// DATA
			for (int i = 0; i < Message.Length; i++)
				packet[pos++] = (byte)Message[i];

			// The checksum covers the protocol byte (index 1) through the last message byte, not
			// the start byte, and fills the two slots at pos.
			AddChecksum(packet, 1, pos);
			pos += 2;

			// END
			packet[pos] = 0x04;

			return packet;
		}

		public void AddChecksum(byte[] array, int startIndex, int csStartIndex)
		{
			// sum of all hexascii values bytes
			ushort sum = 0;
			// Wrapping of the ushort at 65536 leaves the value mod 256 unchanged.
			for (int i = startIndex; i < csStartIndex; i++)
				sum += array[i];

			// modulo 256
			sum %= 256;

			// two's complement
			sum = (ushort)-sum;

			// ascii convert
			string hex = ((sum & 0xff).ToString("x2").ToUpper().PadLeft(2, '0'));

			// add checksum
			array[csStartIndex] = (byte)hex[0];
			array[csStartIndex + 1] = (byte)hex[1];
		}

		public override bool Equals(object obj)
		{
			EncorePacket packet = obj as EncorePacket;
			if (packet == null)
				return false;
			if (packet.Message != this.Message)
				return false;
			if (packet.MessageID != this.MessageID)
				return false;
			if (packet.SequenceID != this.SequenceID)
				return false;
			if (packet.SessionID != this.SessionID)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
}
