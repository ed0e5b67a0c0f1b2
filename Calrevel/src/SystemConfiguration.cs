/*
 * Serializable settings document holding the whole system setup: mix effects, frames, inputs,
 * outputs, routers, machines, pixel spaces, sources, presets, effects, function keys,
 * multiviewers, tiling, EDIDs and front panel keys. It derives from SettingsFile and overrides
 * only DefaultFileName, so loading and saving go through the base class to SystemConfiguration.xml
 * under the data root built by Constants. Collection properties have no initializers and stay null
 * until assigned or loaded, while the scalar settings carry defaults.
 */
using FENVAVEL.Data;
using FENVAVEL.Data.FrontPanel;
using FENVAVEL.Edid;
using FENVAVEL.Serialization;
using System;
using System.Collections.Generic;
using Calrevel.BasicPresets;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.FunctionKeys;
using Calrevel.Multiviewer;
using Calrevel.Peripherals.MachineControl;

namespace Calrevel
{
    [Serializable]
    [XmlSerializer(Version = 3)]
    public class SystemConfiguration : SettingsFile
    {
        #region Public Properties

        public SortedCollection<MixEffectConfig> MixEffects { get; set; }

        public SortedCollection<BackgroundContent> BackgroundContents { get; set; }

        public SortedCollection<FrameConfig> FrameConfigs { get; set; }

        public SortedCollection<InputConfig> InputConfigs { get; set; }

        public SortedCollection<OutputConfig> OutputConfigs { get; set; }

        public SortedList<int, MachineData> Machines { get; set; }

        public SortedList<int, RouterData> Routers { get; set; }
        
        public SortedCollection<PixelSpace> PixelSpaces { get; set; }

        public SortedList<int, int> PreviewPixelSpaces { get; set; }

        public SortedCollection<PlayItem> PlayItems { get; set; }

        public SortedCollection<Effect> Effects { get; set; }

        public SourceList Sources { get; set; }

        public SortedCollection<BasicPreset> BasicPresets { get; set; }

        public TreatmentList Treatments { get; set; }

        public SortedCollection<FunctionKey> FunctionKeys { get; set; }

        public SortedList<int, string> FunctionKeyPages { get; set; }

        public MultiviewerList MultiviewerConfigurations { get; set; }

        /// <summary>
        /// Third-party device communication
        /// </summary>
        public RegisterDataMap RegDataMap { get; set; }

        /// <summary>
        /// Same value as Constants.DefaultFrameRate, so a fresh configuration agrees with the
        /// application-wide default.
        /// </summary>
        public FrameRate FieldRate { get; set; } = FrameRate.FR_59_94;

        public BitDepth BitDepth { get; set; } = BitDepth.Bits12;

        public StereoMode StereoMode { get; set; } = StereoMode.Off;

        /// <summary>
        /// Starts at -1 unless a loaded file or caller supplies another value.
        /// </summary>
        public int DefaultTreatmentID { get; set; } = -1;

        public List<int> AlwaysRelativeLayers { get; set; }

        public List<int> LockedLayers { get; set; }

        public SortedList<int, int> ConfigurationOutputs { get; set; }

        public bool OpMonOverlay { get; set; } = true;

        public bool LiveUpdatesEnabled { get; set; } = true;

        public SortedList<int, int> LastInputConfigurationLoaded { get; set; }

        public List<FrontPanelCommandKeyData> FrontPanelCommandKeys { get; set; }

        public List<FrontPanelFunctionKeyData> FrontPanelFunctionKeys { get; set; }

        public List<FrontPanelTestPatternData> FrontPanelTestPatterns { get; set; }

        public TilingConfig TilingConfig { get; set; }

        public SortedCollection<TiledOutputPreset> TiledOutputPresets { get; set; }

        public SortedList<int, int> LastEdidIdLoadedByInputId { get; set; }

        public SortedCollection<EdidData> Edids { get; set; }

        /// <summary>
        /// A configuration that never sets this stays in Layers mode.
        /// </summary>
        public SystemLayerMode SystemLayerMode { get; set; } = SystemLayerMode.Layers;

        #endregion

        #region SettingsFile Overrides

        public override string DefaultFileName {
            get
            {
                // Recomputed on every read; on Windows it resolves to
                // C:\SyrovioData\V2\SystemConfiguration.xml, since PathCombine collapses the
                // doubled separator after C:\, and on Linux to
                // /opt/etc/syrovio/SyrovioData/V2/SystemConfiguration.xml.
                return Constants.SystemConfigurationFileName;
            }
        }

        #endregion Overrides
    }
}
