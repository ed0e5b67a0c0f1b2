/*
 * Holds an editable description of a background source: id, name, frame rate, active width and
 * height, horizontal and vertical counts, four crop edges and a collection of named input
 * rectangles. Every scalar setter goes through Prism's SetProperty, so bound views are notified
 * only on real changes. Clone and CopyFrom reproduce another model through those same setters.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data.Configuration;

public class BackgroundSourceModel : BindableBase, IBackgroundSourceModel
{
    #region Fields

    /// <summary>
    /// Starts at -1 until a caller assigns an id; the other defaults describe a 3840 by 2160, 60
    /// frame source with a 1 by 1 count.
    /// </summary>
    private int _id = -1;
    private string _name;
    private FrameRate _frameRate = FrameRate.FR_60;
    private int _hActive = 3840;
    private int _vActive = 2160;
    private int _hCount = 1;
    private int _vCount = 1;
    private int _cropLeft;
    private int _cropTop;
    private int _cropRight;
    private int _cropBottom;

    #endregion

    #region Properties

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public FrameRate FrameRate
    {
        get => _frameRate;
        set => SetProperty(ref _frameRate, value);
    }

    public int HActive
    {
        get => _hActive;
        set => SetProperty(ref _hActive, value);
    }

    public int VActive
    {
        get => _vActive;
        set => SetProperty(ref _vActive, value);
    }

    public int HCount
    {
        get => _hCount;
        set
        {
            // Zero or negative values are dropped silently with no notification, so the count
            // stays at least 1; setting -2 after 3 leaves 3.
            if (value > 0)
                SetProperty(ref _hCount, value);
        }
    }

    public int VCount
    {
        get => _vCount;
        set
        {
            if (value > 0)
                SetProperty(ref _vCount, value);
        }
    }

    public int CropLeft
    {
        get => _cropLeft;
        set => SetProperty(ref _cropLeft, value);
    }

    public int CropTop
    {
        get => _cropTop;
        set => SetProperty(ref _cropTop, value);
    }

    public int CropRight
    {
        get => _cropRight;
        set => SetProperty(ref _cropRight, value);
    }

    public int CropBottom
    {
        get => _cropBottom;
        set => SetProperty(ref _cropBottom, value);
    }

    /// <summary>
    /// Getter-only, so the instance is never replaced and existing bindings to Inputs stay
    /// attached; CopyFrom updates it in place through the collection's own CopyFrom.
    /// </summary>
    public NotifyingObservableCollection<INamedRectangleModel> Inputs { get; } = new();

    #endregion

    #region Constructors

    public BackgroundSourceModel() { }
    public BackgroundSourceModel(IBackgroundSourceModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IBackgroundSourceModel Clone() => new BackgroundSourceModel(this);

    public void CopyFrom(IBackgroundSourceModel other)
    {
        // A null source leaves the model unchanged, and copying onto itself is skipped.
        if (other == null || ReferenceEquals(this, other))
            return;

        // Assigning through the properties rather than the fields raises PropertyChanged for each
        // value that differs, and HCount and VCount still reject non-positive source values.
        Id = other.Id;
        Name = other.Name;
        FrameRate = other.FrameRate;
        HActive = other.HActive;
        VActive = other.VActive;
        HCount = other.HCount;
        VCount = other.VCount;
        CropLeft = other.CropLeft;
        CropTop = other.CropTop;
        CropRight = other.CropRight;
        CropBottom = other.CropBottom;
        Inputs.CopyFrom(other.Inputs);
    }

    #endregion
}
