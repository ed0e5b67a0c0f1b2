/*
 * Drives one hardware video input. At application init it starts status polling and fills the
 * input's config packet and multi-view packet. On every vertical interrupt it rebuilds the
 * multi-view packet from crop, display, tile and background-source state, then reads the newest
 * status. Status values are applied to a scratch copy of InputConfig and copied back only when
 * they differ; that sets ConfigChangedFromStatus and signals the HAL, and
 * CheckConfigChangedFromStatus later clears the flag and raises the loaded event. WriteEdidData
 * resolves an EDID to an active slot index and requests AppInit, which writes that index into the
 * config packet.
 */
using System;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Edid;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.Edids;
using Offsets = FENVAVEL.Echo.Discovery.Offsets;

namespace Calrevel.Hardware.Echo
{
    class InputEVLEDEX : InputBase
    {
        /// <summary>
        /// Upper bound used by SetBackgroundTransparency, so the value written to multi-view word
        /// 15 stays within 0..1023.
        /// </summary>
        public const int MaxTransparency = 1023;

        /// <summary>
        /// Set by VerticalInterruptProcessing when status data changed InputConfig, and cleared by
        /// CheckConfigChangedFromStatus when it raises the loaded event.
        /// </summary>
        public bool ConfigChangedFromStatus { get; set; } = false;

        /// <summary>
        /// Transparency sent in multi-view word 15; it is replaced by 0 when the input has no full
        /// tile and falls back to the canvas.
        /// </summary>
        private ushort _backgroundTransparency = 0;
        /// <summary>
        /// Frame index plus one, used as the node id for status polling and reads.
        /// </summary>
        private readonly int _onesBasedFrameId;
        private HalEVLEDEX _hal;
        private readonly StreamControlEVLEDEX _tileControl;
        private readonly DiscoveryEntry _discovery;
        private ConfigPacket _cfgPacket;
        private RTDPacket _mvPkt;
        private InputConfig _statusIc;
        /// <summary>
        /// Shared by all instances and counted on every Startup, so each started input gets a
        /// different index into the offset sequence.
        /// </summary>
        private static int _startupCalls=0;
        /// <summary>
        /// Active EDID slot chosen by WriteEdidData; -1 means none, and AppInit then leaves config
        /// word 1 untouched.
        /// </summary>
        private int edidIndex = -1;
        /// <summary>
        /// Receives the status words for this port; indices 0 to 10 are read.
        /// </summary>
        private UInt32[] _statusData = new UInt32[12];

        /// <summary>
        /// Polling interval passed to PollStatus; StatusRequestOffset below shifts each input's
        /// phase within this period.
        /// </summary>
        public TimeSpan StatusRequestPeriod = TimeSpan.FromSeconds(1);
        public TimeSpan StatusRequestOffset = TimeSpan.FromSeconds(0);
        protected DateTime _statusRequestedLast = DateTime.MinValue;

        public InputEVLEDEX(SystemManager.SystemMgr sys, int id, int frameID, int portID, DiscoveryEntry de)
            : base(sys, id, frameID, portID)
        {
            _discovery = de;
            InputConfig.Connector = ModelInfoFactory.GetModelInfo(_sys.HAL.FrameConfigs[frameID].Model).Connector;
            Connector = InputConfig.Connector;
            _onesBasedFrameId = FrameID + 1;
            // Throws on any other HAL type, so the rest of the class uses _hal without null
            // checks.
            _hal = _sys.HAL as HalEVLEDEX ?? throw new ArgumentException("sys.HAL is not HalEVLEDEX", nameof(sys));
            _tileControl = _hal.StreamControl;
        }

        public override void Startup()
        {
            base.Startup();
            _startupCalls++;
            // Drops any EDID selection, so a restarted input does not reapply an old slot until
            // WriteEdidData runs again.
            edidIndex = -1;
            // Scales the period by a sequence value taken at the global Startup count, so inputs
            // started one after another poll at spread-out phases.
            StatusRequestOffset = TimeSpan.FromMilliseconds(SequenceGenerators.R1PseudoRandomNormalized(_startupCalls) * StatusRequestPeriod.TotalMilliseconds);
        }

        public override void Shutdown()
        {
            // Nulling the packet makes a later WriteEdidData fail with ExecutionError until
            // AppInit runs again.
            _cfgPacket = null;
            _statusRequestedLast = DateTime.MinValue;
            base.Shutdown();
        }

        public override void AppInit()
        {
            base.AppInit();

            _hal.PollStatus(this, 
                    (byte)_onesBasedFrameId,
                    StatusType.FpgaInputState, 
                    (ushort)PortID, 
                    StatusRequestPeriod, 
                    StatusRequestOffset);

            byte nodeId = (byte)(FrameID+1);
            _cfgPacket = _hal.ConfigFactory.GetConfigPacket(
                nodeId,
                _discovery.Type,
                ConfigType.RaptorInput,
                PortID);

            if (_cfgPacket == null)
            {
                TraceQueue.Error(this, $"Failed to find Config Packet, {ConfigType.RaptorInput}, NodeId {nodeId}, idx={PortID}");
                return;
            }

            _cfgPacket.DataChanged = false;
            // Gamma is sent as hundredths, e.g. 2.2 becomes 220.
            _cfgPacket[0] = (UInt16)(InputConfig.Gamma * 100);  //Gamma
            _cfgPacket[2] = (UInt16)(InputConfig.UseAlternateInputSync ? 1 : 0); //Alternate Input Sync

            _mvPkt = _hal.ConfigFactory.GetRtdPacket(
                nodeId,
                _discovery.Type,
                ConfigType.MultiViewInput,
                PortID);
            if (_mvPkt == null)
            {
                TraceQueue.Error(this, $"Failed to find RTD Packet, {ConfigType.MultiViewInput}, NodeId {nodeId}, idx={PortID}");
                return;
            }

            // Writes the slot picked by WriteEdidData, which requested this AppInit after storing
            // edidIndex.
            if (edidIndex >= 0) _cfgPacket[1] = (UInt16)edidIndex;

            //restart the status polling to get a description update immediately
            _hal.PollStatus(this,
                            (byte)_onesBasedFrameId,
                            StatusType.FpgaInputState,
                            (ushort)PortID,
                            StatusRequestPeriod,
                            StatusRequestOffset);
        }

        public override void ClearBackgroundSourceConfig()
        {
            base.ClearBackgroundSourceConfig();
            _backgroundTransparency = 0;
        }

        public override void VerticalInterruptProcessing(UInt64 viCount)
        {
            base.VerticalInterruptProcessing(viCount);
            // Since the BackgroundSourceConfig is on the InputBase class, instead of the InputEVLEDEX class
            // because of Vita and other Voltus6 inputs, we need to call the funcitons
            // With vita inputs this stuff is handled in the background and out of beat of the vblank interrupt

            if (_mvPkt != null)
            {
                _mvPkt.DataChanged = false;

                UInt16 reflectionMode = Offsets.Config.MultiViewInput.GetDefault(20, PortID);
                RectangleI inputCrop = new RectangleI(
                        Offsets.Config.MultiViewInput.GetDefault(0, PortID),
                        Offsets.Config.MultiViewInput.GetDefault(1, PortID),
                        Offsets.Config.MultiViewInput.GetDefault(2, -1),
                        Offsets.Config.MultiViewInput.GetDefault(3, -1));
                // X and Y are each joined from two 16-bit default words, high word first; e.g.
                // words 10=1 and 9=2 give X=0x00010002, which is split back into words 9 and 10
                // below.
                RectangleI displayRect = new RectangleI(
                        Offsets.Config.MultiViewInput.GetDefault(10, PortID) << 16
                              |
                              Offsets.Config.MultiViewInput.GetDefault(9, PortID),
                        Offsets.Config.MultiViewInput.GetDefault(12, PortID) << 16
                              |
                              Offsets.Config.MultiViewInput.GetDefault(11, PortID),
                        Offsets.Config.MultiViewInput.GetDefault(13, -1),
                        Offsets.Config.MultiViewInput.GetDefault(14, -1));

                ushort rotation;
                ushort flip;
                // Passed by ref so it can replace the default crop and reflection mode along with
                // rotation and flip.
                GetConfigBufferValues(out rotation, out flip, ref inputCrop, ref reflectionMode);

                ushort halfTileContent = _hal.StreamControl[TileGroupType.Half, Id].FirstOrDefault();

                ushort fullTileContent = _hal.StreamControl[TileGroupType.Full, Id].FirstOrDefault();

                // Taken from the status read on the previous call, because this call's
                // TryGetStatus runs after the packet is filled.
                SizeI sourceSize = new SizeI((int)_statusData[3], (int)_statusData[4]); // Width = 3; Height = 4;

                // BackgroundSource (PIP) code
                ushort contentType = (ushort)Enums.ContentType.Input;
                ushort transparency = _backgroundTransparency;
                if(IsLoading)
                {
                    // While loading, the display rectangle and source size both equal the crop, so
                    // the picture is shown unscaled.
                    displayRect = inputCrop;
                    sourceSize.Height = inputCrop.Height;
                    sourceSize.Width = inputCrop.Width;
                }
                else if (_bgSourceConfig != null)
                {
                    FrameConfig f = _hal.FrameConfigs[FrameID];
                    // Positions are made relative to the frame's area of responsibility and
                    // clamped at 0; e.g. DisplayRect.X 100 with frame X 1920 gives -1820, sent as
                    // 0.
                    int x = _bgSourceConfig.DisplayRect.X - (f?.FrameAOR.X ?? 0);
                    int y = _bgSourceConfig.DisplayRect.Y - (f?.FrameAOR.Y ?? 0);
                    if(IsLiveInput)
                    {
                        inputCrop.X = Math.Max(0, _bgSourceConfig.InputCrop.Left);
                        inputCrop.Y = Math.Max(0, _bgSourceConfig.InputCrop.Top);
                        // Crop insets are turned into a size; e.g. HActive 1920 with Right 20
                        // gives width 1900.
                        inputCrop.Width = Math.Max(0, InputConfig.HActive - _bgSourceConfig.InputCrop.Right);
                        inputCrop.Height = Math.Max(0, InputConfig.VActive - _bgSourceConfig.InputCrop.Bottom);
                    }

                    displayRect.X = Math.Max(0, x);
                    displayRect.Y = Math.Max(0, y);
                    displayRect.Width = _bgSourceConfig.DisplayRect.Width;
                    displayRect.Height = _bgSourceConfig.DisplayRect.Height;

                    halfTileContent = 0;
                    fullTileContent = _hal.StreamControl.CanvasContentId;
                    contentType = (ushort)Enums.ContentType.PictureInPicture;
                }
                else
                {
                    halfTileContent = _hal.StreamControl[TileGroupType.Half, Id].FirstOrDefault();
                    fullTileContent = _hal.StreamControl[TileGroupType.Full, Id].FirstOrDefault();
                    if(fullTileContent == 0)
                    {
                        fullTileContent = _hal.StreamControl.CanvasContentId;    //there is no full tile associated with this input, so this must be a background source
                        contentType = (ushort)Enums.ContentType.PictureInPicture;
                        transparency = 0;
                    }

                    if(IsLiveInput)
                    {
                        inputCrop.X = Math.Max(0, InputConfig.CropOffsetLeft);
                        inputCrop.Y = Math.Max(0, InputConfig.CropOffsetTop);
                        // Width and height come from the status source size minus the right and
                        // bottom offsets, clamped at 0; e.g. 1920 minus 20 gives 1900.
                        inputCrop.Width = Math.Max(0, sourceSize.Width - InputConfig.CropOffsetRight);
                        inputCrop.Height = Math.Max(0, sourceSize.Height - InputConfig.CropOffsetBottom);
                    }
                }

                //Should only be one RTD packet, use the absolute index
                _mvPkt[0] = (ushort)inputCrop.X;
                _mvPkt[1] = (ushort)inputCrop.Y;
                _mvPkt[2] = (ushort)inputCrop.Width;
                _mvPkt[3] = (ushort)inputCrop.Height;
                
                // The 32-bit coordinates are split into low and high 16-bit words, matching the
                // pairs read from the defaults above.
                _mvPkt[9] = (ushort)(displayRect.X & 0x0000ffff);
                _mvPkt[10] = (ushort)((displayRect.X >> 16) & 0x0000ffff);
                _mvPkt[11] = (ushort)(displayRect.Y & 0x0000ffff);
                _mvPkt[12] = (ushort)((displayRect.Y >> 16) & 0x0000ffff);
                _mvPkt[13] = (ushort)displayRect.Width;
                _mvPkt[14] = (ushort)displayRect.Height;

                _mvPkt[5] = halfTileContent;
                _mvPkt[4] = fullTileContent;
                _mvPkt[6] = _hal.StreamControl[TileGroupType.Quarter, Id].FirstOrDefault();
                
                _mvPkt[15] = transparency;
                _mvPkt[16] = flip;
                _mvPkt[17] = rotation;
                _mvPkt[18] = Offsets.Config.MultiViewInput.GetDefault(18, PortID);
                _mvPkt[19] = contentType;
                _mvPkt[20] = reflectionMode;
            }

            // Status is read after the packet is built; the buffer is only updated when
            // TryGetStatus reports a new packet.
            bool status = _hal.TryGetStatus(
                            (byte)_onesBasedFrameId,
                            StatusType.FpgaInputState,
                            (ushort)PortID,
                            _statusData);

            // The scratch copy starts equal to InputConfig each call, so it differs only where new
            // status data changed a value.
            if (_statusIc == null)
                _statusIc = InputConfig.Clone();
            else _statusIc.CopyFrom(InputConfig);


            //Only update the Input Config if we got a NEW Status packet
            if (status)
            {
                tryUpdateInputConfigFromStatusData();
            }

            // Any difference is copied back at once; the event is raised later through
            // CheckConfigChangedFromStatus.
            bool changeDetected = !_statusIc.Equals(InputConfig);

            if (changeDetected)
            {
                InputConfig.CopyFrom(_statusIc);
                // Notify the higher up callers that there has been a change so it can react to it
                ConfigChangedFromStatus = true;

                _hal.ChangeFromStatus.Set();
            }
        }

        /// <summary>
        /// Decodes the status words into the scratch config and returns whether word 0 reports a
        /// connection; with no connection only ConnectionDetected changes.
        /// </summary>
        protected bool tryUpdateInputConfigFromStatusData()
        {
            //Valid Connection Detected
            bool connected = _statusData[0] != 0;
            ConnectionDetected = connected;
            if (connected)
            {
                //Vertical Freq
                float vertFreq = _statusData[1];
                if (_statusData[2] != 0) //Is Rate Divided By 1.001
                {
                    // A non-zero word 2 marks fractional rates; e.g. 60 becomes about 59.94.
                    vertFreq /= 1.001f;
                }
                _statusIc.VerticalFreq = vertFreq;

                //Scan Type
                _statusIc.Interlaced = _statusData[5] != 0;

                //HActive, VActive
                _statusIc.HActive = (int)_statusData[3];
                _statusIc.VActive = (int)_statusData[4];

                //ColorSpace
                int extStatusVal = (int)_statusData[6];
                // Enum codes the enum does not define leave the previous value in place.
                if (Enum.IsDefined(typeof(ColorSpace), extStatusVal))
                {
                    _statusIc.ColorSpace = (ColorSpace)extStatusVal;
                }

                //ChromaSampling

                extStatusVal = (int)_statusData[7];
                if (Enum.IsDefined(typeof(ChromaSampling), extStatusVal))
                {
                    _statusIc.Chroma = (ChromaSampling)extStatusVal;
                }

                //ColorRange
                extStatusVal = (int)_statusData[8];
                if (Enum.IsDefined(typeof(ColorRange), extStatusVal))
                {
                    _statusIc.ColorRange = (ColorRange)extStatusVal;
                }

                //BitDepth
                extStatusVal = (int)_statusData[9];
                if (Enum.IsDefined(typeof(BitDepth), extStatusVal))
                {
                    _statusIc.BitDepth = (BitDepth)extStatusVal;
                }

                //HDR
                extStatusVal = (int)_statusData[10];
                if (Enum.IsDefined(typeof(HDR), extStatusVal))
                {
                    _statusIc.HDR = (HDR)extStatusVal;
                }

                //AspectRatio
                _statusIc.AspectRatio = (float)_statusIc.HActive / _statusIc.VActive;
            }

            return connected;
        }

        public void CheckConfigChangedFromStatus()
        {
            if (ConfigChangedFromStatus)
            {
                ConfigChangedFromStatus = false;
                OnInputConfigLoaded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clamps to MaxTransparency; e.g. 2000 is stored as 1023.
        /// </summary>
        public void SetBackgroundTransparency(ushort transparency)
        {
            if (transparency < 0)
                transparency = 0;
            if (transparency > MaxTransparency)
                transparency = MaxTransparency;

            _backgroundTransparency = transparency;
        }

        public override SetEdidResult WriteEdidData(EdidData data)
        {
            if (data == null)
                return SetEdidResult.InvalidEdidData;
            if (_cfgPacket == null)
            {
                TraceQueue.Error(this, "WriteEdidData called but Config Packet is null");
                return SetEdidResult.ExecutionError;
            }

            if (_hal == null)
            {
                TraceQueue.Error(this, "WriteEdidData called but HAL is null");
                return SetEdidResult.ExecutionError;
            }

            // Reuses a slot when the EDID is already active; otherwise writes it and looks it up
            // again, and fails with ExecutionError if it still cannot be found.
            int idx = _hal.IndexOfActiveEdid(data);
            if (idx == -1)
            {
                SetEdidResult r = _hal.WriteEdid(data);
                if (r != SetEdidResult.Success)
                {
                    TraceQueue.Warn(this, "Failed to write edid with ID {0} ({1}) to active edids: {2}", data.Id, data.Name, r);
                    return r;
                }
                idx = _hal.IndexOfActiveEdid(data);
                if (idx == -1)
                {
                    TraceQueue.Error(this, "Failed to find index of EDID {0} ({1}) in active edids after seemingly successfully writing it", data.Id, data.Name);
                    return SetEdidResult.ExecutionError;
                }
            }

            // The index must be stored before requesting AppInit, since AppInit copies edidIndex
            // into config word 1.
            edidIndex = idx;
            _sys.HAL.RequestAppInit(this);

            base.WriteEdidData(data);
            return SetEdidResult.Success;
        }

    }
}
