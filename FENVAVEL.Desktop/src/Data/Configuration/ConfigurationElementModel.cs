/*
 * A bindable element type and clear flag that can be cloned or filled from another element; every
 * copy path ends in CopyFrom, which takes both values.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data.Configuration;

public class ConfigurationElementModel : BindableBase, IConfigurationElementModel
{
    #region Fields

    private ConfigurationElementType _elementType;
    private bool _shouldClear;

    #endregion

    #region Properties

    public ConfigurationElementType ElementType
    {
        get => _elementType;
        set => SetProperty(ref _elementType, value);
    }

    public bool ShouldClear
    {
        get => _shouldClear;
        set => SetProperty(ref _shouldClear, value);
    }

    #endregion

    #region Constructors

    public ConfigurationElementModel() { }
    /// <summary>
    /// CopyFrom ignores null, so passing null yields an element with default values.
    /// </summary>
    public ConfigurationElementModel(IConfigurationElementModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IConfigurationElementModel Clone() => new ConfigurationElementModel(this);

    public void CopyFrom(IConfigurationElementModel other)
    {
        if (other == null) return;

        // Each setter raises PropertyChanged only when the value differs.
        ElementType = other.ElementType;
        ShouldClear = other.ShouldClear;
    }

    #endregion
}
