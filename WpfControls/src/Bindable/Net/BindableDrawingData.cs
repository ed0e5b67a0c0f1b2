/*
 * Wraps a DrawingData snapshot for data binding in a WPF view. Eight ObservableCollection
 * properties hold wrapper objects, while the scalar properties forward every read and write to
 * BaseObject and raise PropertyChanged only when the value differs. CopyFrom is the path a new
 * snapshot takes: it brings the collections up to date in place first, then assigns each scalar
 * through its own setter, so only values that actually changed notify. BaseObject is the state all
 * scalar properties share, so it must be assigned before any of them, or CopyFrom, is used. The
 * collection fields do not depend on BaseObject and start out empty.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Reflection;
using Calrevel.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calrevel.Net;

namespace WpfControls.Bindable.Net;

/// <summary>
/// Bindable view of a DrawingData snapshot; collections hold wrappers kept in step by key, while
/// scalar properties read and write straight through to BaseObject.
/// </summary>
public class BindableDrawingData : BindingWrapper<DrawingData>
{
    #region Scalar Collections

    /// <summary>
    /// Collection setters only swap the instance; CopyFrom edits the existing collections in place,
    /// so a bound view keeps its collection and sees item-level changes.
    /// </summary>
    private ObservableCollection<BindableDrawingPixelSpace> pixelSpaces = new ObservableCollection<BindableDrawingPixelSpace>();
    /// <summary>
    /// The getter hands out the live collection, so code that adds to or removes from it changes
    /// what bound views show, with no PropertyChanged raised for PixelSpaces itself.
    /// </summary>
    public ObservableCollection<BindableDrawingPixelSpace> PixelSpaces
    {
        get => pixelSpaces;
        set
        {
            // Reference comparison only: assigning a different collection with equal contents
            // still raises a change.
            if (pixelSpaces != value)
            {
                pixelSpaces = value;
                // The name is a string literal, so renaming the property without changing this
                // text leaves bindings waiting for a name that is never raised; every other
                // property here follows the same pattern.
                this.OnPropertyChanged("PixelSpaces");
            }
        }
    }

    /// <summary>
    /// Key frames for the live drawing, filled by CopyFrom from the snapshot's DrawingKeyFrames.
    /// They are kept apart from the preview set, which has its own source.
    /// </summary>
    private ObservableCollection<BindableDrawingKeyFrame> drawingKeyFrames = new ObservableCollection<BindableDrawingKeyFrame>();
    public ObservableCollection<BindableDrawingKeyFrame> DrawingKeyFrames
    {
        get => drawingKeyFrames;
        set
        {
            if (drawingKeyFrames != value)
            {
                drawingKeyFrames = value;
                OnPropertyChanged("DrawingKeyFrames");
            }
        }
    }

    /// <summary>
    /// Preview counterpart of DrawingKeyFrames, filled from the snapshot's PreviewDrawingKeyFrames
    /// with the same LayerID key, so one layer can have a wrapper in each of the two collections.
    /// </summary>
    private ObservableCollection<BindableDrawingKeyFrame> previewDrawingKeyFrames = new ObservableCollection<BindableDrawingKeyFrame>();
    public ObservableCollection<BindableDrawingKeyFrame> PreviewDrawingKeyFrames
    {
        get => previewDrawingKeyFrames;
        set
        {
            if (previewDrawingKeyFrames != value)
            {
                previewDrawingKeyFrames = value;
                OnPropertyChanged("PreviewDrawingKeyFrames");
            }
        }
    }

    /// <summary>
    /// Filled by CopyFrom with one wrapper per FrameID taken from the snapshot's Frames.
    /// </summary>
    private ObservableCollection<BindableDrawingFrame> frames = new ObservableCollection<BindableDrawingFrame>();
    public ObservableCollection<BindableDrawingFrame> Frames
    {
        get => frames;
        set
        {
            if (frames != value)
            {
                frames = value;
                OnPropertyChanged("Frames");
            }
        }
    }

    /// <summary>
    /// CopyFrom passes the snapshot's Machines as they stand, not through Values as it does for key
    /// frames, pixel spaces, frames and mix effects. Routers and Outputs are passed the same way.
    /// </summary>
    private ObservableCollection<BindableDrawingDataMachine> machines = new ObservableCollection<BindableDrawingDataMachine>();
    public ObservableCollection<BindableDrawingDataMachine> Machines
    {
        get => machines;
        set
        {
            if (machines != value)
            {
                machines = value;
                OnPropertyChanged("Machines");
            }
        }
    }

    private ObservableCollection<BindableMixEffect> mixEffects = new ObservableCollection<BindableMixEffect>();
    public ObservableCollection<BindableMixEffect> MixEffects
    {
        get => mixEffects;
        set
        {
            if (mixEffects != value)
            {
                mixEffects = value;
                OnPropertyChanged("MixEffects");
            }
        }
    }

    private ObservableCollection<BindableDrawingDataRouter> routers = new ObservableCollection<BindableDrawingDataRouter>();
    public ObservableCollection<BindableDrawingDataRouter> Routers
    {
        get => routers;
        set
        {
            if (routers != value)
            {
                routers = value;
                OnPropertyChanged("Routers");
            }
        }
    }

    /// <summary>
    /// Keyed by the output's ID member, spelled in capitals unlike the Id used for pixel spaces,
    /// mix effects and routers.
    /// </summary>
    private ObservableCollection<BindableDrawingOutput> outputs = new ObservableCollection<BindableDrawingOutput>();
    public ObservableCollection<BindableDrawingOutput> Outputs
    {
        get => outputs;
        set
        {
            if (outputs != value)
            {
                outputs = value;
                OnPropertyChanged("Outputs");
            }
        }
    }
    #endregion

    #region Properties
    /// <summary>
    /// String equality compares contents, so identical progress text arriving as a new string
    /// instance does not notify. Null and any text count as different.
    /// </summary>
    [DataMember]
    [Category("General")]
    public string ProgressString
    {
        // Scalar properties store nothing locally, so BaseObject must be set before any of them is
        // read or written.
        get => BaseObject.ProgressString;
        set
        {
            // Returning early on an equal value keeps repeated network updates from firing change
            // notifications and redrawing bound views.
            if (BaseObject.ProgressString == value)
                return;

            BaseObject.ProgressString = value;
            // The value is stored before the notification, so a handler that reads ProgressString
            // gets the new text; each scalar setter below keeps this order.
            this.OnPropertyChanged("ProgressString");
        }
    }

    /// <summary>
    /// As a byte it holds 0 to 255, and the setter does no range check, so a value above 100 is
    /// stored and shown as given.
    /// </summary>
    [DataMember]
    [Category("General")]
    public byte PercentComplete
    {
        get => BaseObject.PercentComplete;
        set
        {
            if (BaseObject.PercentComplete == value)
                return;

            BaseObject.PercentComplete = value;
            this.OnPropertyChanged("PercentComplete");
        }
    }

    /// <summary>
    /// Separate from LiveUpdatesTemporaryDisabled; this setter leaves that flag untouched. CopyFrom
    /// assigns the two one after the other, so a handler of this notification can still see the
    /// other flag from the previous snapshot.
    /// </summary>
    [DataMember]
    [Category("General")]
    public bool LiveUpdatesEnabled
    {
        get => BaseObject.LiveUpdatesEnabled;
        set
        {
            if (BaseObject.LiveUpdatesEnabled == value)
                return;

            BaseObject.LiveUpdatesEnabled = value;
            this.OnPropertyChanged("LiveUpdatesEnabled");
        }
    }

    [DataMember]
    [Category("General")]
    public bool LiveUpdatesTemporaryDisabled
    {
        get => BaseObject.LiveUpdatesTemporaryDisabled;
        set
        {
            if (BaseObject.LiveUpdatesTemporaryDisabled == value)
                return;

            BaseObject.LiveUpdatesTemporaryDisabled = value;
            this.OnPropertyChanged("LiveUpdatesTemporaryDisabled");
        }
    }

    [DataMember]
    [Category("General")]
    public bool DataIOIdle
    {
        get => BaseObject.DataIOIdle;
        set
        {
            if (BaseObject.DataIOIdle == value)
                return;

            BaseObject.DataIOIdle = value;
            this.OnPropertyChanged("DataIOIdle");
        }
    }

    /// <summary>
    /// Any int is stored as given; no range is checked here.
    /// </summary>
    [DataMember]
    [Category("General")]
    public int ConfigLayer
    {
        get => BaseObject.ConfigLayer;
        set
        {
            if (BaseObject.ConfigLayer == value)
                return;

            BaseObject.ConfigLayer = value;
            this.OnPropertyChanged("ConfigLayer");
        }
    }

    [DataMember]
    [Category("General")]
    public MixerBus ConfigBus
    {
        get => BaseObject.ConfigBus;
        set
        {
            if (BaseObject.ConfigBus == value)
                return;

            BaseObject.ConfigBus = value;
            this.OnPropertyChanged("ConfigBus");
        }
    }

    [DataMember]
    [Category("General")]
    public List<int> ConfigOutputs
    {
        // Returns BaseObject's own list, so edits made through this getter change BaseObject
        // directly and raise no notification.
        get => BaseObject.ConfigOutputs;
        set
        {
            // Lists are compared by sequence rather than reference, so a fresh but equal list from
            // the network raises no notification.
            if (BaseObject.ConfigOutputs.SequenceEqualOrNull(value))
                return;

            // The incoming list instance itself is stored, so later edits to it by the sender also
            // show here, without a notification.
            BaseObject.ConfigOutputs = value;
            this.OnPropertyChanged("ConfigOutputs");
        }
    }

    [DataMember]
    [Category("General")]
    public string ConfigSource
    {
        get => BaseObject.ConfigSource;
        set
        {
            if (BaseObject.ConfigSource == value)
                return;

            BaseObject.ConfigSource = value;
            this.OnPropertyChanged("ConfigSource");
        }
    }

    /// <summary>
    /// The setter only checks for equality, not for a higher number, so a snapshot carrying a lower
    /// version is stored and notifies like any other change.
    /// </summary>
    [DataMember]
    [Category("General")]
    public int DataObjectVersion
    {
        get => BaseObject.DataObjectVersion;
        set
        {
            if (BaseObject.DataObjectVersion == value)
                return;

            BaseObject.DataObjectVersion = value;
            this.OnPropertyChanged("DataObjectVersion");
        }
    }

    [DataMember]
    [Category("General")]
    public DataTypes DataObjectLastChangeType
    {
        get => BaseObject.DataObjectLastChangeType;
        set
        {
            if (BaseObject.DataObjectLastChangeType == value)
                return;

            BaseObject.DataObjectLastChangeType = value;
            this.OnPropertyChanged("DataObjectLastChangeType");
        }
    }

    [DataMember]
    [Category("General")]
    public HardwareType HardwareType
    {
        get => BaseObject.HardwareType;
        set
        {
            if (BaseObject.HardwareType == value)
                return;

            BaseObject.HardwareType = value;
            this.OnPropertyChanged("HardwareType");
        }
    }

    [DataMember]
    [Category("General")]
    public StereoMode StereoMode
    {
        get => BaseObject.StereoMode;
        set
        {
            if (BaseObject.StereoMode == value)
                return;

            BaseObject.StereoMode = value;
            this.OnPropertyChanged("StereoMode");
        }
    }

    [DataMember]
    [Category("General")]
    public FrontPanelDisplayCommand LastFrontPanelMsg
    {
        get => BaseObject.LastFrontPanelMsg;
        set
        {
            if (BaseObject.LastFrontPanelMsg == value)
                return;

            BaseObject.LastFrontPanelMsg = value;
            this.OnPropertyChanged("LastFrontPanelMsg");
        }
    }

    [DataMember]
    [Category("General")]
    public bool MachineHalEnabled
    {
        get => BaseObject.MachineHalEnabled;
        set
        {
            if (BaseObject.MachineHalEnabled == value)
                return;

            BaseObject.MachineHalEnabled = value;
            this.OnPropertyChanged("MachineHalEnabled");
        }
    }

    [DataMember]
    [Category("General")]
    public bool RouterHalEnabled
    {
        get => BaseObject.RouterHalEnabled;
        set
        {
            if (BaseObject.RouterHalEnabled == value)
                return;

            BaseObject.RouterHalEnabled = value;
            this.OnPropertyChanged("RouterHalEnabled");
        }
    }

    [DataMember]
    [Category("General")]
    public bool OpMonOverlay
    {
        get => BaseObject.OpMonOverlay;
        set
        {
            if (BaseObject.OpMonOverlay == value)
                return;

            BaseObject.OpMonOverlay = value;
            this.OnPropertyChanged("OpMonOverlay");
        }
    }

    /// <summary>
    /// The public name differs from the backing field: this property is backed by
    /// PreviewOnlyScriptingEnabled but raises its own name.
    /// </summary>
    [DataMember]
    [Category("General")]
    public bool ProgramDisconnectedFromScripting
    {
        get => BaseObject.PreviewOnlyScriptingEnabled;
        set
        {
            if (BaseObject.PreviewOnlyScriptingEnabled == value)
                return;

            BaseObject.PreviewOnlyScriptingEnabled = value;
            this.OnPropertyChanged("ProgramDisconnectedFromScripting");
        }
    }

    /// <summary>
    /// TimeSpan equality compares ticks, so a difference of even one tick stores the new time and
    /// notifies.
    /// </summary>
    [DataMember]
    [Category("General")]
    public TimeSpan TimeOfDay
    {
        get => BaseObject.TimeOfDay;
        set
        {
            if (BaseObject.TimeOfDay == value)
                return;

            BaseObject.TimeOfDay = value;
            this.OnPropertyChanged("TimeOfDay");
        }
    }

    [DataMember]
    [Category("General")]
    public FrameRate SystemFrameRate
    {
        get => BaseObject.SystemFrameRate;
        set
        {
            if (BaseObject.SystemFrameRate == value)
                return;

            BaseObject.SystemFrameRate = value;
            this.OnPropertyChanged("SystemFrameRate");
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Matches each incoming collection to its wrapper by the given key; items carrying a duplicate
    /// key cannot be told apart by that key.
    /// </summary>
    public override void CopyFrom(DrawingData copyFrom)
    {
        // Key frames are matched by LayerID, so a key frame that moves to another layer is handled
        // by that key rather than by identity.
        updateList(copyFrom.DrawingKeyFrames.Values, drawingKeyFrames, dkf => dkf.LayerID);
        // Each call passes the private field, not the property, so bound views keep the collection
        // instance they hold and no collection-level PropertyChanged is raised. A null copyFrom
        // throws at the first call, before any collection or scalar changes.
        updateList(copyFrom.PreviewDrawingKeyFrames.Values, previewDrawingKeyFrames, dkf => dkf.LayerID);
        updateList(copyFrom.PixelSpaces.Values, pixelSpaces, ps => ps.Id);
        updateList(copyFrom.Frames.Values, frames, frame => frame.FrameID);
        // Machines are keyed by Port, so two machines reporting the same port collide.
        updateList(copyFrom.Machines, machines, machine => machine.Port);
        updateList(copyFrom.MixEffects.Values, mixEffects, mixEffect => mixEffect.Id);
        // Routers and outputs are passed straight from the snapshot and matched by their own Id
        // and ID members.
        updateList(copyFrom.Routers, routers, router => router.Id);
        updateList(copyFrom.Outputs, outputs, output => output.ID);
        // Scalars follow the collections, so handlers of these notifications see collections
        // already updated for this snapshot.
        LiveUpdatesEnabled = copyFrom.LiveUpdatesEnabled;
        LiveUpdatesTemporaryDisabled = copyFrom.LiveUpdatesTemporaryDisabled;
        DataIOIdle = copyFrom.DataIOIdle;
        // Each assignment goes through its property setter. If PercentComplete is 40 in both the
        // old and the new snapshot while ProgressString changes, only ProgressString raises a
        // notification.
        PercentComplete = copyFrom.PercentComplete;
        ProgressString = copyFrom.ProgressString;

        ConfigLayer = copyFrom.ConfigLayer;
        ConfigBus = copyFrom.ConfigBus;
        // Stores the snapshot's list itself, so later edits to copyFrom.ConfigOutputs also show
        // through this wrapper without a notification.
        ConfigOutputs = copyFrom.ConfigOutputs;
        ConfigSource = copyFrom.ConfigSource;

        // DataObjectLastChangeType is set before DataObjectVersion, so a handler of the version
        // notification reads the change type belonging to the same snapshot.
        DataObjectLastChangeType = copyFrom.DataObjectLastChangeType;
        DataObjectVersion = copyFrom.DataObjectVersion;
        HardwareType = copyFrom.HardwareType;
        StereoMode = copyFrom.StereoMode;
        LastFrontPanelMsg = copyFrom.LastFrontPanelMsg;
        MachineHalEnabled = copyFrom.MachineHalEnabled;
        RouterHalEnabled = copyFrom.RouterHalEnabled;
        TimeOfDay = copyFrom.TimeOfDay;
        // Like the other scalars, it is taken from copyFrom unchanged. No value is derived or
        // checked beyond the equality test in the setter.
        SystemFrameRate = copyFrom.SystemFrameRate;
        OpMonOverlay = copyFrom.OpMonOverlay;
        // Copied from PreviewOnlyScriptingEnabled, the field this property reads, so the raised
        // name stays ProgramDisconnectedFromScripting.
        ProgramDisconnectedFromScripting = copyFrom.PreviewOnlyScriptingEnabled;
    }
    #endregion
}
