/*
 * Computes the total pixel size of a grid of identical outputs for a dialog. The constructor loads
 * the distinct factory formats, sorted by area, and selects 3840x2160. Any change to the
 * resolution, output counts or gaps calls UpdateSize. UpdateSize then rewrites PixelSpaceSize and
 * the minimum gaps. Name is stored but does not affect the size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;

using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
	public class AddPixelSpaceDialogViewModel : BindableBase
	{
		IComparer<Size> _sizeComparer = Comparer<Size>.Create(CompareSize);
		/// <summary>
		/// Set while UpdateSize runs, so property changes made inside it cannot start a nested
		/// recalculation.
		/// </summary>
		bool _isUpdating;
		Size? _outputResolution;
		string _name;
		int _hGap;
		int _vGap;
		int _minimumHGap;
		int _minimumVGap;
		int _hOutputs = 1;
		int _vOutputs = 1;
		Size _pixelSpaceSize;

		public AddPixelSpaceDialogViewModel(FENVAVEL.Desktop.Contracts.Services.VideoProcessing.IOutputsService outputsService)
		{
			OutputResolutions = outputsService.GetFactoryFormats(ConnectorType.Unknown)
				.Select(f => new Size(f.Width, f.Height))
				.Distinct()
				.OrderBy(f => f, _sizeComparer)
				.ToList();
			// Assigning through the property runs UpdateSize, so PixelSpaceSize is filled in as
			// soon as the dialog is constructed.
			OutputResolution = new Size(3840, 2160);
		}

		public IList<Size> OutputResolutions { get; }

		public Size? OutputResolution
		{
			get => _outputResolution;
			set
			{
				if (SetProperty(ref _outputResolution, value))
					UpdateSize();
			}
		}

		public string Name
		{
			get { return _name; }
			set { SetProperty(ref _name, value); }
		}

		public int HOutputs
		{
			get => _hOutputs;
			set
			{
				// Values of zero or less are ignored and the old count is kept, so each axis has
				// at least one output.
				if (value > 0 && SetProperty(ref _hOutputs, value))
					UpdateSize();
			}
		}

		public int VOutputs
		{
			get => _vOutputs;
			set
			{
				if (value > 0 && SetProperty(ref _vOutputs, value))
					UpdateSize();
			}
		}

		public int HGap
		{
			get => _hGap;
			set
			{
				if(SetProperty(ref _hGap, value))
					UpdateSize();
			}
		}

		public int VGap
		{
			get => _vGap;
			set
			{
				if (SetProperty(ref _vGap, value))
					UpdateSize();
			}
		}

		public int MinimumHGap
		{
			get => _minimumHGap;
			private set => SetProperty(ref _minimumHGap, value);
		}

		public int MinimumVGap
		{
			get => _minimumVGap;
			private set => SetProperty(ref _minimumVGap, value);
		}

		public Size PixelSpaceSize
		{
			get => _pixelSpaceSize;
			set => SetProperty(ref _pixelSpaceSize, value);
		}

		void UpdateSize()
		{
			// With no resolution selected, the size and minimum gaps keep their previous values.
			if (!_outputResolution.HasValue || _isUpdating)
				return;

			try
			{
				_isUpdating = true;

				// The gap may be negative, down to one full output width or height.
				MinimumHGap = -(int)_outputResolution.Value.Width;
				MinimumVGap = -(int)_outputResolution.Value.Height;

				// Gaps occur only between neighbours, so for example width 3840, 2 outputs and gap
				// 10 give 3840*2 + 10*1 = 7690.
				var x = (int)_outputResolution.Value.Width * _hOutputs + _hGap * Math.Max(_hOutputs - 1, 0);
				var y = (int)_outputResolution.Value.Height * _vOutputs + _vGap * Math.Max(_vOutputs - 1, 0);
				PixelSpaceSize = new Size(x, y);

			}
			finally
			{
				_isUpdating = false;
			}
		}

		private static int CompareSize(Size s1, Size s2)
		{
			// Sizes are ordered by area first, and equal areas are ordered by width.
			var result = (s1.Width * s1.Height).CompareTo(s2.Width * s2.Height);

			if (result == 0)
				result = s1.Width.CompareTo(s2.Width);

			return result;
		}

	}
}
