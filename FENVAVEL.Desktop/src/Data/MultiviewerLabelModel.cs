/*
 * Holds the display settings of one multiviewer label as a bindable model. Each property setter
 * goes through Prism's SetProperty, which stores the value and raises PropertyChanged only when it
 * differs from the current one. Copy and the copy constructor both build a fresh instance and fill
 * it through CopyFrom, so that method is the single list of copied fields.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Prism.Mvvm;
using FENVAVEL.Data.Multiviewer;

namespace FENVAVEL.Desktop.Data;

public class MultiviewerLabelModel : BindableBase , IMultiviewerLabelModel {
    public MultiviewerLabelModel() {
    }

    public MultiviewerLabelModel( IMultiviewerLabelModel otherModel ) => CopyFrom( otherModel );


    private MultiviewerLabelPosition _position;
    private string                   _customText;
    private bool                     _isBold;
    private bool                     _isItalic;
    private bool                     _hasSeparatorLine;
    /// <summary>
    /// These defaults (black background, white text, size 24) apply only to the parameterless
    /// constructor; the copy constructor overwrites all three through CopyFrom.
    /// </summary>
    private Color                    _backgroundColor = Color.Black;
    private Color                    _foregroundColor = Color.White;
    private double                   _fontSize        = 24;

    public MultiviewerLabelPosition Position {
        get => _position;
        set => SetProperty( ref _position , value );
    }

    public string CustomText {
        get => _customText;
        set => SetProperty( ref _customText , value );
    }

    public Color BackgroundColor {
        get => _backgroundColor;
        set => SetProperty( ref _backgroundColor , value );
    }

    public Color ForegroundColor {
        get => _foregroundColor;
        set => SetProperty( ref _foregroundColor , value );
    }

    public double FontSize {
        get => _fontSize;
        set => SetProperty( ref _fontSize , value );
    }

    public bool IsBold {
        get => _isBold;
        set => SetProperty( ref _isBold , value );
    }

    public bool IsItalic {
        get => _isItalic;
        set => SetProperty( ref _isItalic , value );
    }

    public bool HasSeparatorLine {
        get => _hasSeparatorLine;
        set => SetProperty( ref _hasSeparatorLine , value );
    }

    public IMultiviewerLabelModel Copy() => new MultiviewerLabelModel( this );

    /// <summary>
    /// Assigns every field through its property setter, so a bound view gets one change
    /// notification for each field that actually differs. A null otherModel throws
    /// NullReferenceException on the first read.
    /// </summary>
    public void CopyFrom( IMultiviewerLabelModel otherModel ) {
        Position          = otherModel.Position;
        CustomText        = otherModel.CustomText;
        BackgroundColor   = otherModel.BackgroundColor;
        ForegroundColor   = otherModel.ForegroundColor;
        FontSize          = otherModel.FontSize;
        IsBold            = otherModel.IsBold;
        IsItalic          = otherModel.IsItalic;
        HasSeparatorLine  = otherModel.HasSeparatorLine;
    }
}
