/*
 * Holds a monitor's output mode, count and connector type as bindable properties, each setter
 * raising PropertyChanged through SetProperty only when the value actually differs. The copy
 * constructor and Clone both go through CopyFrom, so that method's field list decides what a copy
 * contains.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data.Configuration;

public class MonitorModel : BindableBase, IMonitorModel
{
    #region Fields

    private OutputMode _mode;
    private int _count;
    private ConnectorType _connector;

    #endregion

    #region Properties

    public OutputMode Mode
    {
        get => _mode;
        set => SetProperty(ref _mode, value);
    }

    public int Count
    {
        get => _count;
        set => SetProperty(ref _count, value);
    }

    public ConnectorType Connector
    {
        get => _connector;
        set => SetProperty(ref _connector, value);
    }

    #endregion

    #region Constructors

    public MonitorModel() { }
    public MonitorModel(IMonitorModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IMonitorModel Clone() => new MonitorModel(this);

    public void CopyFrom(IMonitorModel other)
    {
        // A null source leaves every value as it is rather than throwing, so new
        // MonitorModel(null) gives an instance with default mode, count 0 and default connector.
        if (other == null) return;

        Mode = other.Mode;
        Count = other.Count;
        Connector = other.Connector;
    }

    #endregion
}
