/*
 * Carries a dropped source's ID, default treatment ID, aspect ratio and key frame to drop
 * handlers, and the constructor copies its four arguments into settable properties.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FENVAVEL.Desktop.Contracts.Data;

namespace FENVAVEL.Desktop.Controls
{
	[ExcludeFromCodeCoverage]
	public class SourceDroppedEventArgs : EventArgs
	{
		public int SourceID { get; set; }
		public int DefaultTreatmentID {  get; set; }
		public float SourceAspectRatio { get; set; }

		public IKeyFrameModel KeyFrame { get; set; }

		public SourceDroppedEventArgs(int sourceId, int defaultTreatmentID, float aspeactRatio, IKeyFrameModel keyFrame) 
		{
			SourceID = sourceId;
			DefaultTreatmentID = defaultTreatmentID;
			SourceAspectRatio = aspeactRatio;
			KeyFrame = keyFrame;
		}
	}
}
