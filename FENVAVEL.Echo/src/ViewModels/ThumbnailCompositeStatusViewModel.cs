/*
 * Mirrors a ThumbnailCompositeStatus model's Width and Height as view-model properties, copying
 * them in from the model, back out to it, and comparing them field by field.
 */
namespace FENVAVEL.Echo.ViewModels;

using FENVAVEL.Echo.DataModels;

public class ThumbnailCompositeStatusViewModel : ViewModelBase
{
    // Backing fields
    protected ushort _width;
    protected ushort _height;

    // Constructors
    public ThumbnailCompositeStatusViewModel() { }

    public ThumbnailCompositeStatusViewModel(ThumbnailCompositeStatus model)
    {
        // A null model is skipped, so both properties stay at zero.
        CopyFrom(model);
    }

    // Properties
    public virtual ushort Width
    {
        get => _width;
        set => this.UpdateProperty(ref _width, value);
    }

    public virtual ushort Height
    {
        get => _height;
        set => this.UpdateProperty(ref _height, value);
    }

    // Methods
    public virtual bool Equals(ThumbnailCompositeStatus model)
    {
        // A null model never matches; otherwise both dimensions must be equal, so 64x32 against
        // 64x48 gives false.
        if (model is null) return false;
        if (Width != model.Width) return false;
        if (Height != model.Height) return false;

        return true;
    }

    public virtual void CopyFrom(ThumbnailCompositeStatus model)
    {
        if (model is null) return;

        Width = model.Width;
        Height = model.Height;
    }

    public virtual void CopyTo(ThumbnailCompositeStatus model)
    {
        // A null target is ignored without throwing, as in CopyFrom.
        if (model is null) return;

        model.Width = Width;
        model.Height = Height;
    }
}
