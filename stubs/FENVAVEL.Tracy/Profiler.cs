// Stand-in for the FENVAVEL.Tracy profiler binding (not served): no Tracy profiler is attached here, so zones, frames, plots and messages are taken and dropped.
namespace FENVAVEL.Tracy
{
    public static class Profiler
    {
        public static bool Enable { get; set; }

        public static void AppInfo(string info)
        {
        }

        public static Zone BeginZone(string name) => new Zone();

        public static void MarkTopFrame()
        {
        }

        public static void Message(string text)
        {
        }

        public static void PlotData(string name, double value)
        {
        }

        public static Frame CreateFrame(string name) => new Frame();

        public static DiscontinuousFrame CreateDiscontinuousFrame(string name) => new DiscontinuousFrame();
    }

    public struct Zone : IDisposable
    {
        public void SetText(string text)
        {
        }

        public void Dispose()
        {
        }
    }

    public class Frame
    {
        public void Mark()
        {
        }
    }

    public class DiscontinuousFrame
    {
        public void Begin()
        {
        }

        public void End()
        {
        }
    }
}
