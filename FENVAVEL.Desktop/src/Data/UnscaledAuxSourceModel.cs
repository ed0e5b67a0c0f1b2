/*
 * Describes an unscaled auxiliary source by name, source type, source id and resolution, each a
 * bindable property that notifies only on change. Clone and the copy constructor both copy all
 * four values through CopyFrom. No value starts at anything other than its type's default.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class UnscaledAuxSourceModel : BindableBase, IUnscaledAuxSourceModel
{
    #region Fields

    private string _name;
    private UnscaledAuxSourceType _sourceType;
    private int _sourceId;
    private SizeI _sourceResolution;

    #endregion

    #region Properties

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public UnscaledAuxSourceType SourceType
    {
        get => _sourceType;
        set => SetProperty(ref _sourceType, value);
    }

    public int SourceId
    {
        get => _sourceId;
        set => SetProperty(ref _sourceId, value);
    }

    public SizeI SourceResolution
    {
        get => _sourceResolution;
        set => SetProperty(ref _sourceResolution, value);
    }

    #endregion

    #region Constructors

    public UnscaledAuxSourceModel() { }
    public UnscaledAuxSourceModel(IUnscaledAuxSourceModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IUnscaledAuxSourceModel Clone() => new UnscaledAuxSourceModel(this);

    public void CopyFrom(IUnscaledAuxSourceModel other)
    {
        // A null source leaves the current values, so new UnscaledAuxSourceModel(null) has a null
        // name, default type, id 0 and default resolution.
        if (other == null) return;

        Name = other.Name;
        SourceType = other.SourceType;
        SourceId = other.SourceId;
        SourceResolution = other.SourceResolution;
    }

    #endregion
}
