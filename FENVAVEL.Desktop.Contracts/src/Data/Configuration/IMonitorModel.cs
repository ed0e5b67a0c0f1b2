using System.ComponentModel;
using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data.Configuration
{
    // ReSharper disable once PartialTypeWithSinglePart
    public interface IMonitorModel : INotifyPropertyChanged, ICloneable<IMonitorModel>
    {
        /// <summary>
        /// Monitor output mode, repeated Count times on the given connector.
        /// </summary>
        OutputMode Mode { get; set; }

        int Count { get; set; }

        ConnectorType Connector { get; set; }
    }
}
