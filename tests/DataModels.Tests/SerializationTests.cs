/*
 * Round-trips SystemData, SystemStatus and MessageHolder through their static Serializer objects.
 * Each test sizes a buffer with GetMaxSize, writes into it with Write, parses it back with Parse,
 * and compares the result with Equals and a few field checks. The SystemStatus test also pins that
 * FbWriteTimestamp survives the trip yet plays no part in equality, and the MessageHolder test
 * pins that a union keeps its discriminator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FENVAVEL.Echo.DataModels;
using Xunit;

namespace DataModels.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Sets nested inputs, outputs, interfaces, lists and diagnostics to non-default values, so
        /// a field the serializer dropped or misread would fail the Equals check.
        /// </summary>
        private static SystemData NewSystemData()
        {
            var data = new SystemData(2, 2, 1, 1, Guid.NewGuid(), 3, 239, new Version(1, 2, 3), "node-a");
            data.Timestamp = 123456789UL;
            data.Flags = SystemDataFlags.ResetStatistics;
            data.OsdOpacity = 200;
            data.EdgeInputs[1].VVideoMode = (VideoMode)5;
            data.EdgeInputs[1].TWidth = 320;
            data.EdgeOutputs[0].EaChannels = new List<AudioChannel> { new AudioChannel { InputChNr = 2, Gain = -6 } };
            data.EdgeOutputs[0].MThumbnailComposites = new List<ThumbnailComposite> { new ThumbnailComposite { TnId = 1, Visible = true, Width = 640 } };
            data.Interfaces1G[0].Name = new StringFixed16("eth0");
            data.Interfaces1G[0].MacAddress = 0x0011223344556677UL;
            data.ThumbnailSubscriptions.Add(new ThumbnailSubscription { MulticastIp = 0xEF000001, Width = 160, Height = 90 });
            data.DiagnosticsOutput.VExactFrameRate = 59.94f;
            data.DiagnosticsOutput.ThumbnailComposites = new List<ThumbnailComposite> { new ThumbnailComposite { TnId = 7 } };
            return data;
        }

        [Fact]
        public void SystemData_RoundTripsThroughItsSerializer()
        {
            var data = NewSystemData();
            // GetMaxSize gives an upper bound, so Write's return value is the byte count actually
            // used, and only that prefix is parsed.
            var buffer = new byte[SystemData.Serializer.GetMaxSize(data)];
            int length = SystemData.Serializer.Write(buffer, data);

            var parsed = SystemData.Serializer.Parse(buffer[..length]);

            Assert.True(data.Equals(parsed));
            Assert.Equal("node-a", parsed.NodeName.Value);
            Assert.Equal(data.NodeId.Value, parsed.NodeId.Value);
            Assert.Equal(59.94f, parsed.DiagnosticsOutput.VExactFrameRate);
            Assert.Equal(160, parsed.ThumbnailSubscriptions[0].Width);
        }

        [Fact]
        public void SystemStatus_RoundTripsAndIgnoresWriteTimestampInEquality()
        {
            var status = new SystemStatus(2, 1, 1, 1, Guid.NewGuid(), new Version(4, 5, 6));
            status.Timestamp = 42;
            status.FbWriteTimestamp = 7;
            status.EdgeInputs[1].VWidth = 1920;
            status.Interfaces1G[0].Placeholder = 9;
            var buffer = new byte[SystemStatus.Serializer.GetMaxSize(status)];
            SystemStatus.Serializer.Write(buffer, status);

            // Unlike the SystemData test, the whole max-size buffer is parsed, including whatever
            // bytes follow what Write wrote.
            var parsed = SystemStatus.Serializer.Parse(buffer);

            Assert.True(status.Equals(parsed));
            Assert.Equal(7UL, parsed.FbWriteTimestamp);
            // Changing only FbWriteTimestamp keeps the two objects equal, so equality leaves that
            // field out.
            parsed.FbWriteTimestamp = 8;
            Assert.True(status.Equals(parsed));
        }

        [Fact]
        public void MessageHolder_RoundTripsTheHidPacketsUnion()
        {
            var packets = new HidPackets { Packets = new List<HidPacket> { new HidPacket { Type = HidDeviceType.Mouse, SequenceNum = 3, HidData = new byte[] { 1, 2, 3 } } } };
            var holder = new MessageHolder { MessageVariant = new MessageVariant(packets) };
            var buffer = new byte[MessageHolder.Serializer.GetMaxSize(holder)];
            MessageHolder.Serializer.Write(buffer, holder);

            var parsed = MessageHolder.Serializer.Parse(buffer);

            // Discriminator 1 selects the HidPackets case, which is read back through Item1.
            Assert.Equal(1, parsed.MessageVariant.Value.Discriminator);
            var packet = parsed.MessageVariant.Value.Item1.Packets[0];
            Assert.Equal(3, packet.SequenceNum);
            Assert.Equal(new byte[] { 1, 2, 3 }, packet.HidData.Value.ToArray());
        }
    }
}
