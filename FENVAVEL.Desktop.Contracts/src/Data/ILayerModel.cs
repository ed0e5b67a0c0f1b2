/*
 * Ties a source and a pixel space, both identified by Guid, to a stacking order, a name, an active
 * flag and the key frame that places the layer.
 */
using System;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface ILayerModel : IIdentifiable<int>, INotifyPropertyChanged
	{
		Guid PixelSpaceID { get; set; }
		Guid SourceID { get; set; }
		int ZIndex { get; set; }
		string Name { get; set; }
		bool IsActive { get; set; }
		IKeyFrameModel KeyFrame { get; set; }

		void CopyFrom(ILayerModel layerData);

		ILayerModel Copy();

		void ForceThumbnailUpdate();
	}
}
