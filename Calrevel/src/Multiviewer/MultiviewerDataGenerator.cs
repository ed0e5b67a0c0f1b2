/*
 * Builds per-frame multiviewer updates: the active configs for one frame are cloned, each view is
 * adjusted to the current inputs, outputs and system geometry, and a label is made for each
 * adjusted view. GetUpdateForMultiviewerOutputs drives the work and calls the private AdjustData
 * overloads once per view. Those overloads change only the clone. The configs held by the manager
 * stay untouched, so calling it again with new inputs starts from the stored values each time.
 * Each config becomes one MultiviewerUpdateData that pairs the adjusted config with its view
 * labels.
 */
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel.SystemManager;

namespace Calrevel.Multiviewer
{
	/// <summary>
	/// Used to construct a full ViData object (hybrid object of view data AND text label) based on the raw multiviewer data.
	/// </summary>
	public class MultiviewerDataGenerator
	{
		private readonly MultiviewerManager _multiviewerManager;
		private readonly IMultiviewerLabelMaker _multiviewerLabelMaker;
		private readonly ISystemManager _systemManager;

		public MultiviewerDataGenerator(MultiviewerManager multiviewerManager, IMultiviewerLabelMaker multiviewerLabelMaker, ISystemManager systemManager)
		{
			_multiviewerManager = multiviewerManager;
			_multiviewerLabelMaker = multiviewerLabelMaker;
			_systemManager = systemManager;
		}

		/// <summary>
		/// Returns one entry per active config whose FrameId equals frameId, or an empty list when
		/// there are none. Views are adjusted before labels are made, so each label is built from
		/// the adjusted view data.
		/// </summary>
		public IEnumerable<MultiviewerUpdateData> GetUpdateForMultiviewerOutputs(int frameId, IEnumerable<InputBase> inputs, IEnumerable<OutputBase> outputs)
		{
			var dataList = new List<MultiviewerUpdateData>();

			//Get any enabled multiviewers associated with this MV Hardware
			var configs = _multiviewerManager.GetActiveConfigs().Where(c => c.FrameId == frameId).ToList();
			
			if(configs.Count > 0)
			{
				// We set this local copy of the config Views to memberwise cloned copy so if there are amy property 
				// changes on it this won't change the config object saved in multiviewerManager.
				// We use the config cloned copy to send view labels data to presend and different hardwares.
				configs = configs.RecursiveMemberwiseClone<List<MultiviewerConfigData>>();

				foreach(var config in configs)
				{
					// A config with null Views is passed through unadjusted and gets an empty
					// label list from the fallback below.
					config.Views?.ForEach(v => AdjustData(v, config.FrameId, inputs, outputs));

					var labels = config.Views?.Select(viewData => new MultiviewerActualViewLabel(viewData.Id, _multiviewerLabelMaker.GetLabel(viewData))).ToList()
						?? new List<MultiviewerActualViewLabel>();

					dataList.Add(new MultiviewerUpdateData(config, labels));
				}
			}
			return dataList;

		}

		/// <summary>
		/// The three type checks are separate ifs rather than else-ifs. A view whose runtime type
		/// matches none of them is left unchanged.
		/// </summary>
		private void AdjustData(MultiviewerViewData data, int frameId, IEnumerable<InputBase> inputs, IEnumerable<OutputBase> outputs)
		{
			if(data is MultiviewerViewInputData inputData)
				AdjustData(inputData, inputs);
			if(data is MultiviewerViewOutputData outputData)
				AdjustData(outputData, outputs);
			if(data is MultiviewerViewViData viData)
				AdjustData(viData, frameId);
		}

		/// <summary>
		/// Adjust the values of existing multiviewer data to match reality.
		/// For instance, this will update the Port field and recalculate the size of the window to match the source.
		/// </summary>
		private void AdjustData(MultiviewerViewInputData data, IEnumerable<InputBase> inputs)
		{
			// When no input has this view's InputNumber, the view keeps its stored port, AOI and
			// window geometry.
			var input = inputs.FirstOrDefault(i => i.Id == data.InputNumber);
			if (input == null) 
				return;

			data.Port = input.PortID;
			data.AOIBounds = input.InputConfig.GetAOIBounds().ToRectangleData();

			// Ratios here act as width over height, since height is derived as width divided by
			// ratio. The window is shrunk on one axis and centred so the source fits inside the
			// configured rectangle without stretching. If the two ratios are equal, the rectangle
			// is kept as is.
			var inputAspectRatio = input.InputConfig.AspectRatio;
			var viewAspectRatio = AspectRatioCalculator.GetAspectRatio(data.Width, data.Height);
			int left = data.Left;
			int top = data.Top;
			int width = data.Width;
			int height = data.Height;
			if (inputAspectRatio > viewAspectRatio)
			{
				// Wider source gives letterboxing. For a 400x300 view and a 16:9 input (about
				// 1.778), height becomes (int)(400/1.778) = 225 and top moves down by (300-225)/2
				// = 37.
				height = (int) (data.Width / inputAspectRatio);
				top = data.Top + (data.Height - height) / 2;
			}
			else if (inputAspectRatio < viewAspectRatio)
			{
				// Taller source gives pillarboxing. For a 400x300 view and a 4:5 input (0.8),
				// width becomes (int)(300*0.8) = 240 and left moves right by (400-240)/2 = 80.
				// Integer casts truncate, so sizes can be one pixel short.
				width = (int) (data.Height * inputAspectRatio);
				left = data.Left + (data.Width - width) / 2;
			}

			data.Left = left;
			data.Top = top;
			data.Width = width;
			data.Height = height;
		}

		/// <summary>
		/// Adjust the values of existing multiviewer data to match reality.
		/// For instance, this will make the source position relative to the output's frame area.
		/// </summary>
		private void AdjustData(MultiviewerViewOutputData data, IEnumerable<OutputBase> outputs)
		{
			//get the output
			var output = outputs.FirstOrDefault(o => o.Id == data.OutputNumber);
			if (output == null)
				return;

			//get the source window positions and size
			data.SourceLeft -= output.FrameConfig.FrameAOR.Location.X;
			// Subtracting the output frame's area origin makes the source coordinates relative to
			// that frame. This is done on the cloned view, so each call subtracts the offset
			// exactly once.
			data.SourceTop -= output.FrameConfig.FrameAOR.Location.Y;
		}

		private void AdjustData(MultiviewerViewViData data, int frameId)
		{
			// A PixelSpace section always takes its whole rectangle from the system manager,
			// replacing whatever section bounds the view held.
			if (data.SectionType == ViSectionType.PixelSpace)
			{
				var pixelBounds = _systemManager.GetPixelSpaceRectangle(frameId, data.PixelSpaceId);
				data.SectionLeft = pixelBounds.Left;
				data.SectionTop = pixelBounds.Top;
				data.SectionWidth = pixelBounds.Width;
				data.SectionHeight = pixelBounds.Height;
			}
			else if (data.SectionType == ViSectionType.Frame)
			{
				// For a Frame section with no frame config, aor is null and the section bounds
				// stay unchanged.
				var aor = _systemManager.GetFrameConfig(frameId)?.FrameAOR;
				if (aor.HasValue)
				{
					// The section is clipped to the frame area and then made relative to it. With
					// an area at (100,0,1920,1080) and a section at (50,10,200,100), the overlap
					// is (100,10,150,100), giving a section of left 0, top 10, width 150 and
					// height 100.
					var overlap = RectangleI.Intersect(aor.Value, new RectangleI(data.SectionLeft, data.SectionTop, data.SectionWidth, data.SectionHeight));
					data.SectionLeft = overlap.Left - aor.Value.Left;
					data.SectionTop = overlap.Top - aor.Value.Top;
					data.SectionWidth = overlap.Width;
					data.SectionHeight = overlap.Height;
				}
			}
		}
	}

	/// <summary>
	/// Result item: one cloned, adjusted config plus the labels made from its views, keyed by view
	/// Id.
	/// </summary>
	public class MultiviewerUpdateData
	{
		public MultiviewerConfigData MultiviewerConfig { get; set; }
		public IEnumerable<MultiviewerActualViewLabel> Labels { get; set; }

		public MultiviewerUpdateData(MultiviewerConfigData multiviewerConfig, IEnumerable<MultiviewerActualViewLabel> labels)
		{
			MultiviewerConfig = multiviewerConfig;
			Labels = labels;
		}
	}
}
