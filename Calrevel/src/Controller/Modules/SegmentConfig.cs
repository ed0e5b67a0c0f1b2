namespace Calrevel.Controller.Modules
{
    /// <summary>
    /// The stored settings of one strip in a panel layout: its port, strip type and pages.
    /// </summary>
    [System.Serializable]
    public class SegmentConfig
    {
        public int PortID;

        public SubControllerTypes Type;

        public int ConfigB, ConfigC;

        public SegmentConfig()
        {
        }

        public SegmentConfig(Segment seg)
        {
            PortID = seg.PortID;
            Type = (SubControllerTypes)seg.ConfigA;
            ConfigB = seg.ConfigB;
            ConfigC = seg.ConfigC;
        }
    }
}
