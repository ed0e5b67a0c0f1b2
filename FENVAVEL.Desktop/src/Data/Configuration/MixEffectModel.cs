/*
 * Holds a change-notifying mix effect entry with an id, a name and a resolution that defaults to
 * HD. Clone uses the copy constructor, which reuses CopyFrom, so both paths set the same three
 * properties through Prism's SetProperty.
 */
using System;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Prism.Mvvm;
using Calrevel.Common;

namespace FENVAVEL.Desktop.Data.Configuration;

public class MixEffectModel : BindableBase, IMixEffectModel, ICloneable<IMixEffectModel>
{
    #region Fields

    private int _id = -1;
    private string _name;
    private MixEffectResolution _resolution = MixEffectResolution.HD;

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

    public MixEffectResolution Resolution
    {
        get => _resolution;
        set => SetProperty(ref _resolution, value);
    }

    #endregion

    #region Constructors

    public MixEffectModel() { }
    /// <summary>
    /// Accepts only the concrete class, while CopyFrom accepts any IMixEffectModel.
    /// </summary>
    public MixEffectModel(MixEffectModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IMixEffectModel Clone() => new MixEffectModel(this);

    public void CopyFrom(IMixEffectModel other)
    {
        // Only null is rejected; copying from itself raises no notifications because SetProperty
        // ignores unchanged values.
        if (other == null) return;

        Id = other.Id;
        Name = other.Name;
        Resolution = other.Resolution;
    }

    #endregion
}
