namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// Words of the Device status block (Offsets.Status.Device), followed by the node guid words.
    /// </summary>
    public enum DeviceStatusIndex
    {
        VersionR5 = Offsets.Status.Device.RpuVersion,
        VersionFpga = Offsets.Status.Device.FpgaVersion,
        FpgaType = Offsets.Status.Device.FpgaType,
        CurrentTemperature = Offsets.Status.Device.Temperature,
        MaxTemperature = Offsets.Status.Device.TempMax,
        R5OverrunCount = Offsets.Status.Device.R5OverrunCount,
        A53OverrunCount = Offsets.Status.Device.A53OverrunCount,
        LoopTimeTotalUs = Offsets.Status.Device.LoopTimeTotal,
        LoopTimeFsync2SysDataUs = Offsets.Status.Device.LoopTimeFsyncData,
        LoopTimeSysDataUs = Offsets.Status.Device.LoopTimeData,
        LoopTimeSysStatusUs = Offsets.Status.Device.LoopTimeStatus,
        MaxLoopTimeTotalUs = Offsets.Status.Device.LoopTimeTotalMax,
        MaxLoopTimeFsync2SysDataUs = Offsets.Status.Device.LoopTimeFsyncDataMax,
        MaxLoopTimeSysDataUs = Offsets.Status.Device.LoopTimeDataMax,
        MaxLoopTimeSysStatusUs = Offsets.Status.Device.LoopTimeStatusMax,
        FsyncIsrCount = Offsets.Status.Device.LoopCount,
        FsyncPeriodUs = Offsets.Status.Device.LoopFsyncDuration,
        Guid0 = Offsets.Status.Device.COUNT,
        Guid1,
        Guid2,
        Guid3,
        Count
    }

    /// <summary>
    /// Words of the Global status block (Offsets.Status.Global).
    /// </summary>
    public enum GlobalStatusIndex
    {
        StatusNodeId = Offsets.Status.Global.NodeId,
        StatusReturnNodeId = Offsets.Status.Global.ReturnNodeId,
        UpstreamNodeDetect = Offsets.Status.Global.UpstreamNodeDetect,
        DownstreamNodeDetect = Offsets.Status.Global.DownstreamNodeDetect,
        MeasuredSyncFrameTime = Offsets.Status.Global.MeasuredSyncFrameTime,
        Count = Offsets.Status.Global.COUNT
    }

    /// <summary>
    /// Mode word of a test pattern generator block: Normal generates, Error checks the incoming
    /// pattern and counts the errors in the TPG status.
    /// </summary>
    public enum TpgMode : ushort
    {
        Normal,
        Error
    }

    /// <summary>
    /// Pattern index of a test pattern generator block.
    /// </summary>
    public enum TestPattern : ushort
    {
        TpgColorBars,
        TpgGrid,
        TpgRamp,
        TpgColorRamp
    }

    /// <summary>
    /// Register value enums that have no Offsets class of their own.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// ContentType word of a MultiViewInput block.
        /// </summary>
        public enum ContentType : ushort
        {
            Input,
            PictureInPicture
        }
    }
}
