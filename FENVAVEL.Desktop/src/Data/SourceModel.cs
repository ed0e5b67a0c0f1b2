/*
 * Bindable description of a video source as a name plus a router id and router input number. Copy
 * produces an independent instance through CopyFrom.
 */
using FENVAVEL.Desktop.Contracts.Data;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data; 

public class SourceModel : BindableBase , ISourceModel {
    private string _name;
    private int    _routerId;
    private int    _routerInput;

    public SourceModel() {
    }

    /// <summary>
    /// Takes the concrete type, while CopyFrom accepts any ISourceModel. A null argument throws
    /// NullReferenceException inside CopyFrom.
    /// </summary>
    public SourceModel( SourceModel sourceModel ) => CopyFrom( sourceModel );

    public string Name {
        get => _name;
        set => SetProperty( ref _name, value );
    }

    public int RouterId {
        get => _routerId;
        set => SetProperty( ref _routerId, value );
    }

    public int RouterInput {
        get => _routerInput;
        set => SetProperty( ref _routerInput, value );
    }


    public ISourceModel Copy() => new SourceModel( this );

    public void CopyFrom( ISourceModel other ) {
        Name        =  other.Name;
        RouterId    =  other.RouterId;
        RouterInput =  other.RouterInput;
    }

    /// <summary>
    /// Returns null when no name has been set.
    /// </summary>
    public override string ToString() => Name;
}
