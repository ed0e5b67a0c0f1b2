/*
 * Reports, with change notification, whether the output at a given port is frame locked.
 */
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface IOutputStatus : INotifyPropertyChanged, IIdentifiable<int>
	{
		VideoPortIdModel PortId { get; set; }
		bool IsFrameLocked { get; set; }
	}
}
