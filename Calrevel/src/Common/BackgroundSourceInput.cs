/*
 * Holds a background source's input crop, display rectangle and original input resolution, with
 * equality over all three and cloning that runs through the copy constructor into CopyFrom.
 */
using FENVAVEL;
using FENVAVEL.Drawing;
using System;

namespace Calrevel.Common
{
	/// <summary>
	/// Represents the input crop and display rectangle for a background source.
	/// </summary>
	[Serializable]
	public class BackgroundSourceInput : IEquatable<BackgroundSourceInput>, ICloneable<BackgroundSourceInput>
	{
		/// <summary>
		/// Gets or sets the crop applied to the input.
		/// </summary>
		public ThicknessI InputCrop { get; set; }

		public RectangleI DisplayRect { get; set; }

		/// <summary>
		/// Defaults to 3840 by 2160 when not set otherwise, and the parameterless constructor
		/// assigns that same size again.
		/// </summary>
		public SizeI OriginalInputResolution { get; set; } = new SizeI(3840, 2160);


		public BackgroundSourceInput()
		{
			InputCrop = new ThicknessI();
			// Starts empty until a caller assigns a display area.
			DisplayRect = RectangleI.Empty;
			OriginalInputResolution = new SizeI(3840, 2160);
		}

		public BackgroundSourceInput(ThicknessI inputCrop, RectangleI displayRect, SizeI origInputResolution)
		{
			InputCrop = inputCrop;
			DisplayRect = displayRect;
			OriginalInputResolution = origInputResolution;
		}

		public BackgroundSourceInput(BackgroundSourceInput other)
		{
			// Throws ArgumentNullException through CopyFrom when other is null, so a copy can
			// never be built from null.
			this.CopyFrom(other);
		}

		public bool Equals(BackgroundSourceInput other)
		{
			// A null argument counts as unequal instead of throwing, unlike CopyFrom.
			if (other == null)
				return false;

			if (InputCrop.Equals(other.InputCrop) && OriginalInputResolution.Equals(other.OriginalInputResolution) && DisplayRect.Equals(other.DisplayRect) &&
				OriginalInputResolution.Equals(other.OriginalInputResolution))
				return true;
			
			return false;
		}

		public BackgroundSourceInput Clone() => new BackgroundSourceInput(this);
		public void CopyFrom(BackgroundSourceInput other)
		{
			if (other == null)
				throw new ArgumentNullException(nameof(other));

			InputCrop = other.InputCrop;
			OriginalInputResolution = other.OriginalInputResolution;
			DisplayRect = other.DisplayRect;
		}
	}
}
