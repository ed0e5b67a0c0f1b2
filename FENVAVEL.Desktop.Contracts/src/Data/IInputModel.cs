using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	/// <summary>
	/// Stores information specific to inputs. Not used for media.
	/// </summary>
	public interface IInputModel : IIdentifiable<int>, INotifyPropertyChanged
	{
		/// <summary>
		/// Frame that this input belongs to.
		/// </summary>
		int FrameId { get; set; }

		bool IsSelected { get; set; }

		void CopyFrom(IInputModel otherInputModel);

		IInputModel Copy();
	}
}
