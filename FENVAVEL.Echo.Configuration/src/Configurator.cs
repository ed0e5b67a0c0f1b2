/*
 * Holds a configuration's settings and collections (frames, pixel spaces, background sources and
 * stills, multiviewers, op monitors, channels, streams) and passes itself to the static SystemCalc
 * members for allocation, reset and the bandwidth figures that its read-only properties expose.
 * Channel views such as Outputs, Inputs and BackgroundInputs are filtered from Channels into a new
 * list on every read, so each read is a snapshot. The test and lab helpers build a configuration
 * in a set order: clear, create frames, pixel spaces and their background sources, group the
 * frames, associate sources, then allocate. RequiresRenewal compares the used bus bandwidth with
 * SystemCalc.MaxBandwidth.
 */
namespace FENVAVEL.Echo.Configuration;

using System.Linq;
using System.Collections.Generic;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration.Allocations;
using Calrevel;
using Calrevel.Common;
using Calrevel.Extensions;

public class Configurator
{
    public int FrameRate { get; set; } = 60;
    public bool IsFractional { get; set; } = true;

    public SystemLayerMode SystemLayerMode { get; set; } = SystemLayerMode.Layers;    

    public int MixEffectUhdCount { get; set; } = 0;


    /// <summary>
    /// Logic controls HD count expectation
    /// </summary>
    private int _mixEffectHdCount = 0;
    public int MixEffectHdCount
    {
        get => _mixEffectHdCount;
        set
        {
            // snap value to a multiple of 4
            _mixEffectHdCount = value;
            // Remainder 1 rounds up and remainders 2 and 3 round down, so 6 becomes 4, not 8. A
            // negative value gives a negative remainder in C#, reaches the default case and is
            // stored as given.
            switch (value % 4)
            {
                case 1: _mixEffectHdCount += 3; break;    // 13=>16, 5=>8, 9=>12, 17=>20
                case 2: _mixEffectHdCount -= 2; break;    // 10=>8, 2-2=>0 6=>4, 14=>12, 18=>16
                case 3: _mixEffectHdCount -= 3; break;     // 7=>4, 3=3=0, 11=>8, 15=>12, 19=>16
                default: break;   
            }
            // so 4, 8, 12, 16, 20, 24, 28, 32
        }
    }
    /// <summary>
    /// Describes the FrameRate of the hardware.  This may not be the frame rate of any one output
    /// </summary>
    public int MixEffectFrameRate { get; set; } = 60;
    public int PreferredCanvasOutputsPerFrameGroup { get; set; } = 2;
    public int PreferredBackgroundSourcesPerCanvasOutput { get; set; } = 2;

    public int PreferredLayersPerGroup { get; set; } = 4;

    public List<FrameProperties> Frames { get; set; } = new List<FrameProperties>();
    
    public List<FrameGroupCoordinator> FrameGroupCoordinators { get; set; } = new List<FrameGroupCoordinator>();


    public List<LayerProperties> LayerProperties = new List<LayerProperties>();

    public List<(int FrameGroupId, int RenewalRank, RectangleI aor)> FrameGroups = new();
    public List<ChannelProperties> Channels { get; set; } = new List<ChannelProperties>();
    public List<BackgroundSourceProperties> BackgroundSources { get; set; } = new();
    public List<BackgroundStillProperties> BackgroundStills { get; set; } = new();
    public List<PixelSpaceProperties> PixelSpaces { get; set; } = new();

    public List<MultiviewerProperties> Multiviewers { get; set; } = new();
    public List<OpMonitorProperties> OpMonitors { get; set; } = new();

    public List<MixEffectConfig> MixEffects { get; set; } = new();

    public List<AuxOutputProperties> AuxOutputs { get; set; } = new();
    public List<MixEffectBus> MixEffectBuses { get; set; } = new();

    public List<StreamProperties> StreamProperties { get; set; } = new();

    /// <summary>
    /// Created in the constructor with this configurator; the bandwidth properties below read
    /// static SystemCalc members, not this instance.
    /// </summary>
    private SystemCalc _calc;

    /// <summary>
    /// Each figure is read from SystemCalc on every access; nothing is cached here.
    /// </summary>
    public double TotalBusBandwidth => SystemCalc.TotalBusBandwidth;
    public double CanvasTotalBandwidth => SystemCalc.CanvasTotalBandwidth;

    public double PixelSpaceTotalBandwidth => SystemCalc.PixelSpaceTotalBandwidth;

    public double MixEffectTotalBandwidth => SystemCalc.MixEffectTotalBandwidth;
    public double UhdMixEffectBandwidthUsage => SystemCalc.UhdMixEffectBandwidth;
    public double HdMixEffectBandwidthUsage => SystemCalc.HdMixEffectBandwidth;

    public double UtilityTotalBandwidth => SystemCalc.UtilityTotalBandwidth;
    public double TotalBusBandwidthUsed => SystemCalc.TotalBusBandwidthUsed;

    /// <summary>
    /// Counts channels whose UsedAs has any of its lowest four bits set; higher bits play no part
    /// in this count.
    /// </summary>
    public int InputsUsed => Channels.Where(i => ((ushort)i.UsedAs & 0xF) > 0).Count();
    /// <summary>
    /// Each of these counts rebuilds the Outputs list first.
    /// </summary>
    public int OutputsUsed => Outputs.Count(o => o.UsedAs != 0);
    /// <summary>
    /// UsedAs must equal Out_Canvas exactly; a value with further bits set is not counted.
    /// </summary>
    public int CanvasOutputsUsed => Outputs.Count(o => o.UsedAs == ChannelCapFlags.Out_Canvas);
    
    public int BackgroundSourcesUsed => BackgroundSources.Count(b => b.UsedAs != 0);
    public int BackgroundInputsUsed => BackgroundInputs.Count(b => b.UsedAs != 0);

    public int MultiviewersUsed => Multiviewers.Count(m => m.UsedAs != 0);
    public int OpMonitorsUsed => OpMonitors.Count(o => o.UsedAs == ChannelCapFlags.Out_OpMonitor);
    public int AuxOutputsUsed => AuxOutputs.Count(a => a.UsedAs != 0);

    /// <summary>
    /// A stream counts as used when its Id is 0 or more.
    /// </summary>
    public int StreamsUsed => StreamProperties.Count(s => s.Id > -1);

    /// <summary>
    /// True only when used bandwidth is strictly above the maximum; an equal value returns false.
    /// Each true read also writes a debug line.
    /// </summary>
    public bool RequiresRenewal
    {
        get
        {
            if (TotalBusBandwidthUsed > SystemCalc.MaxBandwidth)
            {
                System.Diagnostics.Debug.WriteLine(
                    $"Renewal Required TotalBusBandwidthUsed: {TotalBusBandwidthUsed} > Max: {SystemCalc.MaxBandwidth}");
                return true;
            }
            return false;
        }
    }
    
    public SystemCalc Calc
    {
        get => _calc;
        set => _calc = value;
    }
    
    /// <summary>
    /// Created on first read with this configurator; later reads return that same instance.
    /// </summary>
    public StreamManagerProperties StreamManager 
        => _streamManager ?? (_streamManager = new StreamManagerProperties(this));

    /// <summary>
    /// OfType drops channels that can output but are not OutputProperties; Inputs filters the same
    /// way for InputProperties.
    /// </summary>
    public List<OutputProperties> Outputs
        => Channels.Where(c => c.CanOutput)
            .OfType<OutputProperties>().ToList();

    public List<InputProperties> Inputs
        => Channels.Where(c => c.CanInput)
            .OfType<InputProperties>().ToList();

    private StreamManagerProperties? _streamManager = null;
    
    private List<ChannelProperties> allUsages;
    
    /// <summary>
    /// The list is rebuilt on each read, so channels added later appear.
    /// </summary>
    public List<ChannelProperties> AllUsages {
        get
        {
            {
                // A channel found in more than one of these views is added once per view.
                allUsages = new List<ChannelProperties>();
                allUsages.AddRange(Outputs);
                allUsages.AddRange(Inputs);
                allUsages.AddRange(Multiviewers);
                allUsages.AddRange(BackgroundInputs);
            }

            return allUsages;
        } 

    }
    /// <summary>
    /// Cast, not OfType: a channel flagged IsBackground that is not an InputProperties throws
    /// InvalidCastException when this list is built.
    /// </summary>
    public List<InputProperties> BackgroundInputs
        => Channels.Where(c => c.IsBackground).Cast<InputProperties>().ToList();

    public Configurator()
    {
        // Property initializers have already run, so every list is empty here: allUsages starts
        // empty and both loops add nothing.
        _calc = new SystemCalc(this);
        allUsages = new List<ChannelProperties>();
        allUsages.AddRange(Outputs);
        allUsages.AddRange(Inputs);
        allUsages.AddRange(Multiviewers);
        allUsages.AddRange(BackgroundInputs);
        foreach (var bg in BackgroundSources) allUsages.AddRange(bg.Channels);
        foreach (var ps in PixelSpaces) allUsages.AddRange(ps.Channels);
    }

    public void AllocateFrameChannels()
    {
        // Passes this configurator to the static SystemCalc.AllocateAll, the same call AllocateAll
        // makes.
        SystemCalc.AllocateAll(this);
    }

    public void AllocateFrameGroups()
    {
        SystemCalc.AllocateFrameGroups(this);
    }
    

    public void AllocateAll()
    {
        SystemCalc.AllocateAll(this);
    }

    public void ResetToUnallocatedState()
    {
        SystemCalc.ResetToUnallocatedState(this);
    }

    public void ClearAllData()
    {
        // The reset runs first, while the collections are still filled; then the lists are emptied
        // and PropertyBase counters reset. LayerProperties, FrameGroups, FrameGroupCoordinators
        // and MixEffects are left as they are.
        SystemCalc.ResetToUnallocatedState(this);
        BackgroundSources.Clear();
        BackgroundStills.Clear();
        PixelSpaces.Clear();
        Multiviewers.Clear();
        OpMonitors.Clear();
        AuxOutputs.Clear();
        MixEffectBuses.Clear();
        StreamProperties.Clear();
        Channels.Clear();
        Frames.Clear();
        PropertyBase.ResetCounters();
    }
    
    public void RemovePixelSpaces(params int[] pixelSpaceIds)
    {
        // Null or empty ids do nothing. Pixel spaces are matched by Id, background sources and
        // stills by PixelSpaceId, so sources tied to a removed space go with it.
        if(pixelSpaceIds is null || pixelSpaceIds.Length == 0) return;
        
        PixelSpaces.RemoveWhere(p => pixelSpaceIds.Contains(p.Id));
        BackgroundSources.RemoveWhere(b => pixelSpaceIds.Contains(b.PixelSpaceId));
        BackgroundStills.RemoveWhere(b => pixelSpaceIds.Contains(b.PixelSpaceId));
       
    }
    /// <summary>
    /// A helper method to see why the system requires a renewal
    /// </summary>
    /// <param name="addedBandwidth">The bandwidth consumed </param>
    /// <returns>True when the added bandwidth exceeds the maximum bus bandwidth</returns>
    public bool GetCanAllocateAddedBusBandwidth(double addedBandwidth)
    {
        // Strictly greater, so a sum equal to the maximum gives false. Example: 80 used plus 30
        // added against a maximum of 100 gives 110 and returns true.
        var test = TotalBusBandwidthUsed + addedBandwidth;
        return (test > SystemCalc.MaxBandwidth);
    }

    public void AssociateBackgroundSourceToPixelspace(BackgroundSourceProperties source, PixelSpaceProperties pixelSpace)
    {
        // When either argument is null or not flagged as the right kind, nothing happens and no
        // error is raised; otherwise only the source's PixelSpace reference is set.
        if (source is not null && source.IsBackgroundSource && pixelSpace is not null && pixelSpace.IsPixelSpace)
        {
            source.PixelSpace = pixelSpace;
        }
    }
    
    /// <summary>
    /// This makes a test configuration and configures items to be used by byte array unit tests
    /// </summary>
    public void CreateTestConfiguration(int frames, int pixelspaces, int canvasOutputsPerGroup, int bgsPerPs, int framesPerGroup, int meUhd, int meHd, int multiViewers, int opMons)
    {
        // load the  frames 
        for (var i = 0; i < frames; i++)
        {
            // Integer division groups consecutive frames: with framesPerGroup 6, frames 0 to 5 get
            // RenewalMasterId 0 and frame 6 gets 1. A framesPerGroup of 0 throws
            // DivideByZeroException once frames is positive.
            var frame = new FrameProperties(i)
            {
                RenewalMasterId = (i) / framesPerGroup,
                Name = $"F{i + 1}",
                Unique = 0,
                
            };

            Frames.Add(frame);
        }
        
        int hCount = 4, vCount = 1;
        int hPos = 0;
        for (var p = 0; p < pixelspaces; p++)
        {
            var pixelSpaceProperties = new PixelSpaceProperties(p)
            {
                Name = $"P{p + 1}", HActive = 3840, VActive = 2160, HCount = hCount, VCount = vCount, HGap = 0,
                VGap = 0,
                Connector = IoConnector.HDMI20, FrameRate = 60, IsFractional = true
            };
            // The logical name replaces the P-number name set in the initializer.
            pixelSpaceProperties.Name = pixelSpaceProperties.GetLogicalName();
            PixelSpaces.Add(pixelSpaceProperties);
            hPos += pixelSpaceProperties.HActive * pixelSpaceProperties.HCount;
            for (var bg = 0; bg < bgsPerPs; bg++)
            {
                // The constructor argument is bg + (p + 1) * bgsPerPs, e.g. 2 and 3 for the first
                // pixel space with two sources; the initializer then sets Id to bg, that is 0 and
                // 1.
                var bgProperties = new BackgroundSourceProperties(bg + (p + 1) * bgsPerPs)
                {
                    Id = bg, HCount = pixelSpaceProperties.HCount, VCount = pixelSpaceProperties.VCount,
                    HActive = 3840, VActive = 2160,
                    Connector = IoConnector.HDMI20, FrameRate = 60, IsFractional = true, PixelSpace = pixelSpaceProperties,
                    PixelSpaceId = pixelSpaceProperties.Id
                };
                BackgroundSources.Add(bgProperties);
                bgProperties.Name = bgProperties.GetLogicalName();
                AssociateBackgroundSourceToPixelspace(BackgroundSources[bg], PixelSpaces[bg / bgsPerPs]);
            }
            // create associated ops montior if requested
            if (pixelSpaceProperties.WithPreview)
            {
                // Only pixel spaces with WithPreview set get an op monitor, numbered from the
                // current OpMonitors count, so the first is Id 0 named OM1.
                var opMonBase = new OpMonitorProperties(OpMonitors.Count){Id = OpMonitors.Count, Name = $"OM{OpMonitors.Count + 1}", Connector = IoConnector.HDMI20, PixelSpace = pixelSpaceProperties};
                OpMonitors.Add(opMonBase);
            }
        }
        
        for (var mv = 0; mv < multiViewers; mv++)
        {
            var multiViewerProperties = new MultiviewerProperties(mv)
            {
                Id = mv, Name = $"MV{mv + 1}", Connector = IoConnector.HDMI20, Resolution = new SizeI(3840, 2160),
                FrameRate = 60, IsFractional = true
            };
            Multiviewers.Add(multiViewerProperties);
        }

        // per group
        MixEffectUhdCount = meUhd;
        // Goes through the snapping setter, so a meHd of 5 is stored as 8.
        MixEffectHdCount = meHd;

        PreferredCanvasOutputsPerFrameGroup = canvasOutputsPerGroup;

    }

    public void AddFrameGroupToConfiguration(int startFrame, int frameCount, RectangleI aor)
    {
        for (var i = startFrame; i < startFrame + frameCount; i++)
        {
            // Covers frames startFrame through startFrame + frameCount - 1, and RenewalMasterId
            // becomes the first frame's index, e.g. (0, 6) marks frames 0 to 5 with 0. An index at
            // or past Frames.Count throws ArgumentOutOfRangeException.
            Frames[i].AOR.Relative = aor;
            Frames[i].RenewalMasterId = startFrame;
        }
    }
    
    public void LabConfigurations(int labConfigId)
    {
        string lCfgI2 = "LabCfg2	Hactive	3,840	Vactive	2,160	Hcount	4	Vcount	1	Canvas Outputs	4	Multiviewer Outputs	2	OpMon Outputs	1	Total Outputs	7	FrameRate	60	Renewal	1	Background Sources Per	2	Total Background Inputs	8	MeInputs	16	Total Inputs	24	Qtr	0.37	Nodes	6";

        // Only id 0 builds a configuration; any other id leaves the current one untouched.
        if (labConfigId == 0)
        {
            // clear and create configuration
            ClearAllData();
            // meHd 0 snaps to 0. The single pixel space is HActive 3840 times HCount 4, giving
            // 15360 by 2160, the rectangle that the next call assigns to all six frames.
            CreateTestConfiguration(frames: 6, pixelspaces: 1, canvasOutputsPerGroup: 4, bgsPerPs: 2, framesPerGroup: 6,
                meUhd: 5, meHd: 0, multiViewers: 2, opMons: 1);
            AddFrameGroupToConfiguration(0, 6, new RectangleI(0,0,15360,2160));
            // associate bgs to pixel spaces
            var ps = PixelSpaces[0];
            // Every background source is pointed at the single pixel space, including those
            // already assigned during creation.
            foreach (var bg in BackgroundSources)
            {
                AssociateBackgroundSourceToPixelspace(bg, ps);
            }

            // perform configuration
            AllocateAll();
            System.Diagnostics.Debug.WriteLine($"Total Bandwidth Used: {TotalBusBandwidthUsed} Gbps");
        }
    }
}
