/*
 * Builds the text label for a multiviewer view. GetLabel returns the custom text when a custom
 * label is enabled; otherwise it picks a helper by view type. Each helper checks the view data's
 * concrete subtype and flags, and asks the injected name provider for pixel-space, source or
 * output names. Every path returns a string, with empty as the fallback.
 */
using FENVAVEL.Data.Multiviewer;

namespace Calrevel.Multiviewer
{
	public class MultiviewerLabelMaker: IMultiviewerLabelMaker
	{
		private readonly INameProvider _nameProvider;

		public MultiviewerLabelMaker(INameProvider nameProvider)
		{
			_nameProvider = nameProvider;
		}

		public string GetLabel(MultiviewerViewData viewData)
		{
			//label name
			if (viewData.ShowCustomLabel)
				return viewData.Label?.CustomText ?? string.Empty;

			//not custom
			switch (viewData.ViewType)
			{
				// Program and Preview share the same logic: only view-vi data of Section type with
				// ShowPixelSpaceName set gets a name.
				case ViewType.Program:
					return GetProgramLabel(viewData);
				case ViewType.Preview:
					return GetPreviewLabel(viewData);
				case ViewType.Input:
					return GetInputLabel(viewData);
				case ViewType.Output:
					return GetOutputLabel(viewData);
			}

			return string.Empty;
		}

		private string GetProgramLabel(MultiviewerViewData viewData)
		{
			if (viewData is MultiviewerViewViData viViewData &&
				viViewData.SectionType == ViSectionType.Section &&
				viViewData.ShowPixelSpaceName)
				return _nameProvider.GetPixelSpaceName(viViewData.PixelSpaceId);

			return string.Empty;
		}

		private string GetPreviewLabel(MultiviewerViewData viewData)
		{
			if (viewData is MultiviewerViewViData viViewData &&
				viViewData.SectionType == ViSectionType.Section &&
				viViewData.ShowPixelSpaceName)
				return _nameProvider.GetPixelSpaceName(viViewData.PixelSpaceId);

			return string.Empty;
		}

		private string GetInputLabel(MultiviewerViewData viewData)
		{
			string returnLabel = string.Empty;
			// A non-input data type or a negative number gives an empty label; shown numbers are
			// one-based, so InputNumber 0 displays "Input 1".
			if (!(viewData is MultiviewerViewInputData inputData) || inputData.InputNumber < 0 )
				return returnLabel;

			if (inputData.ShowInputNumber)
				returnLabel = $"Input {inputData.InputNumber + 1}";

			if (inputData.ShowSourceName)
			{
				var nameFromInputId = _nameProvider.GetSourceNameFromInputId(inputData.InputNumber);
				if (!string.IsNullOrWhiteSpace(nameFromInputId))
				{
					if(inputData.ShowInputNumber)
						returnLabel += " ";
					returnLabel += nameFromInputId;
				}
				else if (!inputData.ShowInputNumber)
				{
					// When only the source name is requested and it is blank, the numbered label
					// is used so the label is not left empty.
					returnLabel = $"Input {inputData.InputNumber + 1}";
				}
			}
			
			return returnLabel;
		}

		private string GetOutputLabel(MultiviewerViewData viewData)
		{
			string returnLabel = string.Empty;
			if (!(viewData is MultiviewerViewOutputData outputData) || outputData.OutputNumber < 0 )
				return returnLabel;

			if (outputData.ShowOutputNumber)
				returnLabel += $"Output {outputData.OutputNumber + 1}";

			if (outputData.ShowOutputName)
			{
				// The space is added only after a number; the output name itself is appended
				// without a blank check.
				if (!string.IsNullOrWhiteSpace(returnLabel))
					returnLabel += " ";

				returnLabel += _nameProvider.GetOutputName(outputData.OutputNumber);
			}
			
			return returnLabel;
		}
	}
}
