/*
 * Holds a pixel space's id, rectangle, names and stereoscopic flag as bindable properties, plus
 * two flags fixed when the instance is built. The copy constructor passes the source's
 * IsSystemGenerated and IsPreview to the main constructor before CopyFrom fills the rest. As a
 * result, a fresh copy always matches its source in those flags.
 */
using FENVAVEL.Desktop.Contracts.Data;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class PixelSpaceModel : BindableBase, IPixelSpaceModel
{
    #region Fields

    private int _id = -1;
    private int _x;
    private int _y;
    private int _width;
    private int _height;
    private string _name;
    private string _displayName;
    private bool _stereoscopic;

    #endregion

    #region Properties

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public int X
    {
        get => _x;
        set => SetProperty(ref _x, value);
    }

    public int Y
    {
        get => _y;
        set => SetProperty(ref _y, value);
    }

    public int Width
    {
        get => _width;
        set => SetProperty(ref _width, value);
    }

    public int Height
    {
        get => _height;
        set => SetProperty(ref _height, value);
    }

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public string DisplayName
    {
        get => _displayName;
        set => SetProperty(ref _displayName, value);
    }

    public bool Stereoscopic
    {
        get => _stereoscopic;
        set => SetProperty(ref _stereoscopic, value);
    }

    /// <summary>
    /// Fixed at creation; CopyFrom leaves them as they are.
    /// </summary>
    public bool IsPreview { get; }

    public bool IsSystemGenerated { get; }

    #endregion

    #region Constructors

    /// <summary>
    /// There is no parameterless constructor, so every instance must state both flags up front. Id
    /// still starts at -1 and the other values start at their defaults.
    /// </summary>
    public PixelSpaceModel(bool isSystemGenerated, bool isPreview)
    {
        IsSystemGenerated = isSystemGenerated;
        IsPreview = isPreview;
    }
    /// <summary>
    /// The source is read in the constructor initializer before CopyFrom's null check runs. A null
    /// source therefore throws NullReferenceException here instead of giving defaults.
    /// </summary>
    public PixelSpaceModel(IPixelSpaceModel other) : this(other.IsSystemGenerated, other.IsPreview) => CopyFrom(other);

    #endregion

    #region Methods

    public IPixelSpaceModel Copy() => new PixelSpaceModel(this);

    public void CopyFrom(IPixelSpaceModel other)
    {
        // A null source leaves every value as it is.
        if (other == null) return;

        Id = other.Id;
        X = other.X;
        Y = other.Y;
        Width = other.Width;
        Height = other.Height;
        Name = other.Name;
        DisplayName = other.DisplayName;
        Stereoscopic = other.Stereoscopic;
    }

    #endregion
}
