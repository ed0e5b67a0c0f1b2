/*
 * Provides the base for tests on this hardware family. A test fills in a config message, a copy of
 * it is handed to an outside sender, and the test polls the HAL for status replies. Two buffers
 * are kept: the working one that packets write into, and a send buffer that SendCfg and PreRun
 * refresh under a write lock. AppendMessage offers the send buffer under a read lock and returns a
 * callback that signals completion and releases that lock; SendCfg waits on the signal. The
 * AddResource overloads build names of the form Type[frame,port] with ones-based frame numbers,
 * widening to all ports or all frames when given a negative value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Logging;
using Calrevel.SystemManager;
using Calrevel.Testing;
using Protocol = FENVAVEL.Echo.Discovery.Protocol;

namespace Calrevel.Hardware.Echo.Tests
{
    internal class TestEVLEDEX : TestBase
    {
        protected override TraceQueue Log => _log;
        private static readonly TraceQueue _log = new TraceQueue(typeof(TestEVLEDEX));

        private readonly HalEVLEDEX _hal;

        /// <summary>
        /// Set when a sender reports that the send buffer went out; SendCfg resets it and then
        /// waits on it.
        /// </summary>
        private ManualResetEventSlim _cfgSent = new ManualResetEventSlim(false);
        private Protocol.MsgHolder<Protocol.ConfigUpdateMessage> _msgHolder;
        private Protocol.MsgHolder<Protocol.ConfigUpdateMessage> _msgToSend;
        /// <summary>
        /// The write lock guards copying into the send buffer; a read lock is held for the whole
        /// time a sender has the buffer.
        /// </summary>
        private ReaderWriterLockSlim _msgLock = new ReaderWriterLockSlim();

        private readonly Action _onMsgSent;
        private readonly Action _noop;

        public TestEVLEDEX(SystemMgr sys) : base(sys)
        {
            // Fails at construction rather than on the first hardware call when the HAL is not a
            // HalEVLEDEX.
            _hal = sys.HAL as HalEVLEDEX ?? throw new ArgumentException("sys.Hal not HalEVLEDEX");
            // Handed to a sender that got the buffer. Calling it signals SendCfg and releases the
            // read lock taken in AppendMessage, so it must be called once per successful append.
            _onMsgSent = () =>
            {
                _cfgSent.Set();
                _msgLock.ExitReadLock();
            };
            _noop = () => { };
        }

        protected HalEVLEDEX Hal => _hal;

        protected Protocol.ConfigUpdateMessage Message =>
            _msgHolder?.Message ?? throw new InvalidOperationException("Missing call to AllocateMessage");

        protected void AllocateMessage(params int[] packetOffsetCounts)
        {
            // Each packet takes 8 plus 2 per offset; for example, counts 4 and 10 give 16 + 28 =
            // 44.
            var msgLen = packetOffsetCounts.Aggregate(0, (r, offsetCnt) => r + 8 + offsetCnt * 2);
            _msgHolder = Protocol.ConfigUpdateMessage.CreateHolder(msgLen);
            _msgToSend = Protocol.ConfigUpdateMessage.CreateHolder(msgLen);
        }

        public Action AppendMessage(ICollection<Protocol.MsgHolder<Protocol.ConfigUpdateMessage>> messages)
        {
            // The buffer is offered only while the test is active and only if the read lock is won
            // within 2 ms. Otherwise the no-op callback is returned and nothing is added.
            if (Active && _msgLock.TryEnterReadLock(2))
            {
                if (_msgToSend != null)
                {
                    messages.Add(_msgToSend);
                    return _onMsgSent;
                }
                _msgLock.ExitReadLock();
            }
            return _noop;
        }

        public virtual void VerticalInterruptProcessing()
        {
        }

        protected bool SendCfg(int msTimeout)
        {
            try
            {
                _msgLock.EnterWriteLock();

                if (_msgHolder == null || _msgToSend == null)
                    throw new InvalidOperationException("Call to AllocateMessage not made");
                Array.Copy(_msgHolder.Buffer, _msgToSend.Buffer, _msgHolder.Message.TotalSize);
                // Resetting under the lock drops any signal from an earlier send, because a sender
                // sets the event and exits its read lock before this write lock can be taken.
                _cfgSent.Reset();
            }
            finally
            {
                _msgLock.ExitWriteLock();
            }
            // Waits outside the lock so a sender can take the read lock; false means no send
            // completed within msTimeout.
            return _cfgSent.Wait(msTimeout);
        }

        /// <summary>
        /// Issues one status request, then polls every 16 ms, passing the request time along, until
        /// the HAL reports a status for this node, type and index. The do-while loop makes one
        /// check even with a zero timeout.
        /// </summary>
        protected bool RequestStatus(byte onesbasedNodeIdx, StatusType type, ushort index, int msTimeout, Span<uint> results)
        {
            var start = DateTime.UtcNow;
            var end = start + TimeSpan.FromMilliseconds(msTimeout);
            _hal.RequestStatus(onesbasedNodeIdx, type, index);
            do
            {
                if (_hal.TryGetNewStatus(onesbasedNodeIdx, type, index, start, results))
                {
                    return true;
                }
                Thread.Sleep(16);
            } while (DateTime.UtcNow < end);

            return false;
        }

        protected virtual void ApplyConfigDefaults() { }

        protected override void PreRun()
        {
            base.PreRun();

            // Defaults go into the working buffer first and are then copied, so the first send
            // carries them; tests that never allocated a message skip the copy.
            ApplyConfigDefaults();
            try
            {
                _msgLock.EnterWriteLock();
                if (_msgHolder != null && _msgToSend != null)
                {
                    Array.Copy(_msgHolder.Buffer, _msgToSend.Buffer, _msgHolder.Message.TotalSize);
                }
            }
            finally
            {
                _msgLock.ExitWriteLock();
            }
        }

        protected override void PostRun() => base.PostRun();

        /// <summary>
        /// For every frame config, c.Id + 1 gives the ones-based frame number used by the other
        /// overloads. Each port whose logical type lists this config type is added.
        /// </summary>
        protected void AddResource(ConfigType type)
        {
            // Default to add for all frames
            var frameInfo = (from c in Hal.FrameConfigs 
                             let frameId = c.Id + 1 
                             select (frameId, Hal.HardwareModelFromDiscovery(frameId)));
            foreach ((var frameId, var modelInfo) in frameInfo)
            {
                var ports = from lt in ModelInfo.LogicalTypes[modelInfo]
                            from ct in ModelInfo.ConfigTypes[lt.type]
                            let ltct = (type: ct.type, portId: lt.portId)
                            where ltct.type == type
                            select ltct.portId;
                foreach(var port in ports)
                    _resources.Add($"{type}[{frameId},{port}]");
            }
        }
   
        protected void AddResource(ConfigType type, int frameId)
        {
            // A negative frameId widens the reservation to all frames.
            if (frameId < 0)
            {
                AddResource(type);
            }
            else
            {
                // Default to add for all ports on the given frame id
                var modelInfo = Hal.HardwareModelFromDiscovery(frameId + 1);
                var ports = from lt in ModelInfo.LogicalTypes[modelInfo]
                            from ct in ModelInfo.ConfigTypes[lt.type]
                            let ltct = (type: ct.type, portId: lt.portId)
                            where ltct.type == type
                            select ltct.portId;
                foreach (var port in ports)
                    _resources.Add($"{type}[{frameId + 1},{port}]");
            }
        }

        protected void AddResource(ConfigType type, int frameId, int port)
        {
            // A negative port widens the reservation to all ports of the frame.
            if (port < 0)
            {
                AddResource(type, frameId);
            }
            else
            {
                // Simplest form, add a single resource
                _resources.Add($"{type}[{frameId + 1},{port}]");
            }
        }

        /// <summary>
        /// Counts steps from initial to final on a counter that wraps after maxValue. With the
        /// default and unchecked arithmetic, 0xFFFFFFFE to 1 gives 3. With maxValue 0xFFFF, 0xFFF0
        /// to 0x10 gives 16 + 16 = 32.
        /// </summary>
        protected static uint Difference(uint initial, uint final, uint maxValue = 0xFFFFFFFF)
        {
            if (initial <= final) return final - initial;
            return 1 + maxValue - initial + final;
        }
    }
}
