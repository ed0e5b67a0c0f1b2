using System;

namespace FENVAVEL.Data
{
    /// <summary>
    /// used to refer to external video interface restricted to v2.2 where there is one frame per board
    /// in reality, this class should be deprecated so that nobody depends on it.
    /// The external video interface should index the outputs on a per board basis instead.
    /// </summary>
    [Serializable]
    public class VideoPortId
    {

        public int FrameId { get; private set; }
        public int Port { get; private set; }
        /// <summary>
        /// Values are stored without range checks; only the constructor sets them.
        /// </summary>
        public VideoPortId(int frameId, int port)
        {
            FrameId = frameId;
            Port = port;
        }

        public override bool Equals(object obj)
        {
            VideoPortId vpi = obj as VideoPortId;
            // Equal when frame and port both match. A subclass instance also passes the as-cast.
            return vpi != null && vpi.FrameId == FrameId && vpi.Port == Port;
        }

        public override int GetHashCode()
        {
            return FrameId.GetHashCode() ^ (Port.GetHashCode() * 397);
        }

        public override string ToString()
        {
            // Example: frame 1, port 3 gives "1-3".
            return $"{FrameId}-{Port}";
        }
    }
}
