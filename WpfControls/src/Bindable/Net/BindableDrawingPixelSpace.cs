/*
 * Wraps a DrawingPixelSpace so its values can be bound and edited. Every property reads from and
 * writes to BaseObject. A setter only writes and raises OnPropertyChanged with its own name when
 * the new value differs from the current one. CopyFrom pushes the five drawing-specific values
 * through those setters first and then hands the same object to the base class. The explicit
 * operator and ToString both expose BaseObject directly.
 */
using Calrevel.Net;
using FENVAVEL;
using FENVAVEL.Drawing;
using FENVAVEL.Reflection;
using Calrevel.Common;
using System.Runtime.Serialization;
using WpfControls.Bindable.Common;

namespace WpfControls.Bindable.Net
{
	//*********************************************************************************
	//  class BindableDrawingPixelSpace
	//=================================================================================

	public class BindableDrawingPixelSpace : BindablePixelSpaceBase<DrawingPixelSpace>
	{
		//********************************************************************
		//	BindableDrawingPixelSpace constructor
		//====================================================================

		public BindableDrawingPixelSpace()
		: base()
		{
		}

		/// <summary>
		/// Going through the setters rather than BaseObject means each value that actually changes
		/// raises a notification. A null copyFrom fails on the first read.
		/// </summary>
		public override void CopyFrom(
			DrawingPixelSpace copyFrom)
		{
			CurrentBackground = copyFrom.CurrentBackground;
			NextBackground = copyFrom.NextBackground;
			NextBackgroundStillIsOnLayer1 = copyFrom.NextBackgroundStillIsOnLayer1;
			Layer0Transparency = copyFrom.Layer0Transparency;
			Layer1Transparency = copyFrom.Layer1Transparency;

			base.CopyFrom(copyFrom);
		}


		//********************************************************************
		//	BindableDrawingPixelSpace constructor
		//====================================================================

		public BindableDrawingPixelSpace(
			DrawingPixelSpace sourceObject)
		{
			// Takes the source as BaseObject instead of copying its values through CopyFrom.
			BaseObject = sourceObject;
		}

		//********************************************************************
		//	BindableDrawingPixelSpace explicit conversion
		//====================================================================

		public static explicit operator PixelSpace(
			BindableDrawingPixelSpace ps) => ps.BaseObject;

		/// <summary>
		/// DataMember includes this property in DataContract serialization, and Category groups it
		/// in a property grid.
		/// </summary>
		[DataMember]
		[System.ComponentModel.Category("General")]
		public byte Layer0Transparency
		{
			get
			{
				return(BaseObject.Layer0Transparency);
			}
			set
			{
				// An equal value skips both the write and the notification, so setting the same
				// value again raises no PropertyChanged.
				if(BaseObject.Layer0Transparency != value)
				{
					BaseObject.Layer0Transparency = value;
					OnPropertyChanged("Layer0Transparency");
				}
			}
		}

		[DataMember]
		[System.ComponentModel.Category("General")]
		public byte Layer1Transparency
		{
			get
			{
				return(BaseObject.Layer1Transparency);
			}
			set
			{
				if(BaseObject.Layer1Transparency != value)
				{
					BaseObject.Layer1Transparency = value;
					OnPropertyChanged("Layer1Transparency");
				}
			}
		}

		[DataMember]
		[System.ComponentModel.Category("General")]
		public string CurrentBackground
		{
			get
			{
				return(BaseObject.CurrentBackground);
			}
			set
			{
				// String != compares contents, and two nulls count as equal, so null to null
				// raises nothing.
				if(BaseObject.CurrentBackground != value)
				{
					BaseObject.CurrentBackground = value;
					OnPropertyChanged("CurrentBackground");
				}
			}
		}

		[DataMember]
		[System.ComponentModel.Category("General")]
		public string NextBackground
		{
			get
			{
				return(BaseObject.NextBackground);
			}
			set
			{
				if(BaseObject.NextBackground != value)
				{
					BaseObject.NextBackground = value;

					OnPropertyChanged("NextBackground");
				}
			}
		}

		/// <summary>
		/// The only property placed in the "Advanced" category; the other four use "General".
		/// </summary>
		[DataMember]
		[System.ComponentModel.Category("Advanced")]
		public bool NextBackgroundStillIsOnLayer1
		{
			get
			{
				return(BaseObject.NextBackgroundStillIsOnLayer1);
			}
			set
			{
				if(BaseObject.NextBackgroundStillIsOnLayer1 != value)
				{
					BaseObject.NextBackgroundStillIsOnLayer1 = value;
					OnPropertyChanged("NextBackgroundStillIsOnLayer1");
				}
			}
		}

		/// <summary>
		/// Returns null instead of throwing when BaseObject is null.
		/// </summary>
		public override string ToString() => BaseObject?.ToString();
	}

	/// <summary>
	/// Handler signature for events that carry BindableDrawingDataUpdateArgs.
	/// </summary>
	public delegate void BindableDrawingDataUpdateHandler(
		object sender,
		BindableDrawingDataUpdateArgs e);
}
