/*
 * Compares ways of combining every pixel space of a configuration into video streams by total
 * bandwidth. AllocateStreams measures each pixel space and builds four candidate stream lists: one
 * stream per pixel space, and streams grouped by frame rate, by height, and by height together
 * with frame rate. It sums each list's bandwidth and writes the totals, and the lowest one, to
 * debug output. The stored list is filled only by AddStreamProperties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// StreamManagerProperties manages the allocation and tuning of video streams
    /// to achieve a target bandwidth. 
    /// </summary>
    public class StreamManagerProperties : PropertyBase
    {
        private Configurator _sys;
        private double _bwTarget;

        private List<StreamProperties> _streamProperties = new List<StreamProperties>();

        public double BandwidthTarget { get => _bwTarget; set => _bwTarget = value; }

        public StreamManagerProperties(int id) : base(id)
        {
        }

        public StreamManagerProperties() : base(-1)
        {
        }

        public StreamManagerProperties(Configurator sys) : base(-1)
        {
            _sys = sys ?? throw new ArgumentNullException(nameof(sys));
            _bwTarget = 0.0;
        }
        public void AllocateStreams(Configurator sys)
        {
            _sys = sys;

            var sizes = new Dictionary<string, List<StreamProperties>>();

            List<StreamProperties> streams = new List<StreamProperties>();

            // no grouping
            List<(int PixelSpaceId, int width, int height, int frameRate)> dims = new List<(int PixelSpaceId, int width, int height, int frameRate)>();

            foreach (var ps in sys.PixelSpaces)
            {
                // Width spans all tiles plus the gaps between them: HActive 1920, HCount 2 and
                // HGap 10 give 1920*2 + 1*10 = 3850, and a single row gives just VActive.
                dims.Add((ps.Id,
                    ps.HActive * ps.HCount + (ps.HCount - 1) * ps.HGap,
                    ps.VActive * ps.VCount + (ps.VCount - 1) * ps.VGap,
                    ps.FrameRate));
            }

            streams.Clear();
            // Each new StreamProperties(-1) advances the shared stream counter before the
            // initializer assigns Id.
            dims.Select(s => new StreamProperties(-1) { Id = s.PixelSpaceId, Width = s.width, Height = s.height, FrameRate = s.frameRate }).ToList()
                .ForEach(s => streams.Add(s));
            sizes.Add("Group on Height", streams);

            streams = new List<StreamProperties>();
            // Streams with the same frame rate sit side by side: widths add and the tallest height
            // is kept, so 3850x1080 and 1920x2160 at 60 Hz become one 5770x2160 stream. Rates
            // above 30 then get SyncDivider 1, the others 2.
            dims.GroupBy(x => x.frameRate)
                .Select(g => new StreamProperties(-1)
                {
                    Id = g.Key,
                    Width = g.Sum(x => x.width),
                    Height = g.Max(x => x.height),
                    FrameRate = g.Key
                })
            .ToList()
            .ForEach(s => streams.Add(s));

            // adjust synchronization to improve efficiency...
            foreach (var s in streams)
                s.SyncDivider = s.FrameRate > 30 ? 1 : 2;

            sizes.Add("Group on FrameRate", streams);

            // just grouped
            streams = new List<StreamProperties>();
            // FrameRate keeps its default of 60 here, so each of these streams is costed at 60 Hz
            // and receives SyncDivider 1.
            dims.GroupBy(x => x.height)
                .Select(g => new StreamProperties(-1)
                {
                    Id = g.Key,
                    Width = g.Sum(x => x.width),
                    Height = g.Max(x => x.height)
                })
            .ToList()
            .ForEach(s => streams.Add(s));

            foreach (var s in streams)
                s.SyncDivider = s.FrameRate > 30 ? 1 : 2;

            sizes.Add("Grouped by Height", streams);

            // More efficient grouping
            streams = new List<StreamProperties>();
            // Only tiles sharing both height and frame rate are merged; FrameRate again keeps its
            // default of 60 for the bandwidth sum.
            dims.GroupBy(x => new { height = x.height, fr = x.frameRate })
                .Select(g => new StreamProperties(-1)
                {
                    Id = g.Key.height,
                    Width = g.Sum(x => x.width),
                    Height = g.Max(x => x.height),
                    SyncDivider = 1
                })
            .ToList()
            .ForEach(s => streams.Add(s));

            sizes.Add("Grouped on FrameRate and Height", streams);

            var results = new Dictionary<string, double>();

            // Calculate bandwidth for each grouping method
            foreach (var group in sizes)
            {
                string methodName = group.Key;
                var groupStreams = group.Value;

                // Sum bandwidth for all streams in this grouping
                double totalBandwidth = groupStreams.Sum(stream => stream.GetBandwidth(sys));

                results.Add(methodName, totalBandwidth);

                // Debug output
                Debug.WriteLine($"{methodName}: {groupStreams.Count} streams, Total Bandwidth: {totalBandwidth:F3} Gbps");
            }

            // Report which grouping method is most efficient
            var mostEfficient = results.OrderBy(kvp => kvp.Value).First();
            // OrderBy is stable, so on equal totals the method added first wins; with no pixel
            // spaces every total is 0 and the ungrouped list is reported.
            Debug.WriteLine($"Most efficient grouping: {mostEfficient.Key} with {mostEfficient.Value:F3} Gbps");
        }

        /// <summary>
        /// Appends the streams to the stored list and returns only their own bandwidth, not the
        /// running total. Null or empty input returns 0 and adds nothing.
        /// </summary>
        public double AddStreamProperties(string method, List<StreamProperties> streamProperties)
        {
            if (streamProperties == null || streamProperties.Count == 0)
                return 0.0;

            double totalBandwidth = 0.0;

            foreach (var stream in streamProperties)
            {
                _streamProperties.Add(stream);
                // StreamProperties.GetBandwidth is width*height*rate/1e9 and does not read the
                // configurator, so a 1920x1080 stream at 60 Hz adds 0.124416.
                totalBandwidth += stream.GetBandwidth(_sys);
            }
            return totalBandwidth;
        }

        /// <summary>
        /// Uses the same formula over every stored stream, so it equals the sum of all
        /// AddStreamProperties results, and 0 while the list is empty.
        /// </summary>
        public double BandwidthUsed => _streamProperties.Sum(s => (double)s.Width * s.Height * s.FrameRate / 1_000_000_000.0);

        public override string ToString() => this.GetLogicalName();
    }
}
