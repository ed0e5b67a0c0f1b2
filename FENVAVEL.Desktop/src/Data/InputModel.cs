/*
 * Holds an input's id, frame id and selection state as bindable properties that notify only on
 * real changes. Id starts at -1 rather than 0. Copy and the copy constructor both fill the new
 * instance through CopyFrom.
 */
using FENVAVEL.Desktop.Contracts.Data;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class InputModel : BindableBase, IInputModel
{
    #region Fields

    private int _id = -1;
    private int _frameId;
    private bool _isSelected;

    #endregion

    #region Properties

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public int FrameId
    {
        get => _frameId;
        set => SetProperty(ref _frameId, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    #endregion

    #region Constructors

    public InputModel() { }
    public InputModel(IInputModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IInputModel Copy() => new InputModel(this);

    public void CopyFrom(IInputModel other)
    {
        // A null source changes nothing, so new InputModel(null) keeps Id -1, FrameId 0 and
        // IsSelected false.
        if (other == null) return;

        Id = other.Id;
        FrameId = other.FrameId;
        IsSelected = other.IsSelected;
    }

    #endregion
}
