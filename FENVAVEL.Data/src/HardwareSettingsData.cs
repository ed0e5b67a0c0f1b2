/*
 * Holds a project's hardware settings: frame rate, bit depth, canvas size, input and output
 * counts, and two switches.
 */
namespace FENVAVEL.Data
{
    public struct HardwareSettingsData
    {
        public FrameRate FrameRate;
        public BitDepth BitDepth;
        public int CanvasWidth;
        public int CanvasHeight;
        public int InputsCount;
        public int OutputsCount;
        public bool GenlockEnabled;
        public bool RealTimeProtection;
    }
}
