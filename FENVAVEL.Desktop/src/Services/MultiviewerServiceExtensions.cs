/*
 * Converts between the multiviewer's stored configuration records and the desktop's view models,
 * in both directions, and adds small geometry helpers for view bounds. Loading runs
 * MapToMultiviewerModels, then MapToMultiviewerModel, then MapToMultiviewerViewDataModels, which
 * dispatches each record by its runtime type to a typed mapper. Saving runs
 * MapToMultiviewerConfigData, then MapToMultiviewerViewDatas, which dispatches each model back the
 * same way. Separate mappers build fresh views from pixel spaces, outputs, frames and inputs.
 * Colors are uint in records and Color in models, and label stacking is its own enum in records
 * and a WPF Orientation in models.
 */
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Resources;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Orientation = System.Windows.Controls.Orientation;

namespace FENVAVEL.Desktop.Services
{
    public static class MultiviewerServiceExtensions
    {
        /// <summary>
        /// Shared by all the static mappers; it is only used to log a warning when a switch finds
        /// no matching case, after which the mapper still returns its fallback value.
        /// </summary>
        private static ILogger _logger = ILoggerFactory.CreateLogger(nameof(MultiviewerServiceExtensions));

        /// <summary>
        /// Stamped on views built from a frame; the value is an enum cast from -1 rather than a
        /// named ViewType member.
        /// </summary>
        public const ViewType FrameViewType = (ViewType)(-1);

        /// <summary>
        /// Builds a view that shows the whole pixel space (section type All) at the pixel space's
        /// own position and size; isPreview chooses Preview or Program, and both Id and
        /// PixelSpaceId take the pixel space Id.
        /// </summary>
        public static IMultiviewerViewDataModel MapToViMultiviewerView(this IPixelSpaceModel pixelSpace, bool isPreview)
        {
            return new ViMultiviewerViewDataModel
            {
                ViewType = isPreview ? ViewType.Preview : ViewType.Program,
                ViSectionType = ViSectionType.All,
                Left = pixelSpace.X,
                Top = pixelSpace.Y,
                Width = pixelSpace.Width,
                Height = pixelSpace.Height,
                OriginName = pixelSpace.DisplayName,
                Label = new MultiviewerLabelModel
                {
                    CustomText = pixelSpace.DisplayName
                },
                PixelSpaceId = pixelSpace.Id,
                Id = pixelSpace.Id
            };
        }

        public static IMultiviewerViewDataModel MapToMultiviewerView(this IOutputModel output)
        {
            // A 90 or 270 degree rotation turns the picture on its side, so the view swaps width
            // and height: a 1920x1080 output rotated 90 degrees becomes a 1080x1920 view.
            var rotWidthHeightSwapped = output.Rotation == RotationMode.Rotate90 || output.Rotation == RotationMode.Rotate270;
            // Output ids are zero-based but shown one-based, so Id 0 named Main gives the name and
            // label 1 - Main; Left and Top are left unset here.
            return new OutputMultiviewerViewDataModel
            {
                ViewType = ViewType.Output,
                Id = output.Id,
                OutputNumber = output.Id,
                FrameId = output.PortId.FrameId,
                Width = rotWidthHeightSwapped ? output.Height : output.Width,
                Height = rotWidthHeightSwapped ? output.Width : output.Height,
                OriginName = $"{output.Id + 1} - {output.Name}",
                Label = new MultiviewerLabelModel
                {
                    CustomText = $"{output.Id + 1} - {output.Name}"
                }
            };
        }

        /// <summary>
        /// Frames reuse the output view model but carry FrameViewType instead of Output; the label
        /// shows the frame id and IP address, and no OriginName is set.
        /// </summary>
        public static IMultiviewerViewDataModel MapToMultiviewerView(this IFrameModel frame)
        {
            return new OutputMultiviewerViewDataModel()
            {
                ViewType = FrameViewType,
                Id = frame.Id,
                FrameId = frame.Id,
                Left = frame.X,
                Top = frame.Y,
                Width = frame.Width,
                Height = frame.Height,
                Label = new MultiviewerLabelModel
                {
                    CustomText = $"Frame ID {frame.Id} ({frame.IpAddress})"
                }
            };
        }

        /// <summary>
        /// Inputs get a fixed 1920x1080 size rather than one read from the input, and a one-based
        /// name, so Id 2 becomes the input prefix followed by 3.
        /// </summary>
        public static IMultiviewerViewDataModel MapToMultiviewerView(this IInputModel input)
        {
            return new InputMultiviewerViewDataModel
            {
                ViewType = ViewType.Input,
                Id = input.Id,
                InputNumber = input.Id,
                FrameId = input.FrameId,
                OriginName = $"{SyrovioCoreStringResources.InputOriginNamePrefix} {input.Id + 1}",
                Label = new MultiviewerLabelModel
                {
                    CustomText = $"{SyrovioCoreStringResources.InputOriginNamePrefix} {input.Id + 1}"
                },
                Width = 1920,
                Height = 1080
            };
        }

        public static IMultiviewerModel MapToMultiviewerModel(this MultiviewerConfigData multiviewerData)
        {
            // The view records are mapped first and handed to the constructor; the stored uint
            // background color is rebuilt as a Color.
            return new MultiviewerModel(multiviewerData.Views.MapToMultiviewerViewDataModels())
            {
                Id = multiviewerData.Id,
                Name = multiviewerData.Name,
                FrameId = multiviewerData.FrameId,
                OutputPortId = multiviewerData.OutputPortId,
                BackgroundColor = new Color(multiviewerData.BackgroundColor)
            };
        }

        /// <summary>
        /// A null sequence yields an empty list. Records whose type has no mapper come back null
        /// and are dropped here, so the result can be shorter than the input.
        /// </summary>
        public static IEnumerable<IMultiviewerViewDataModel> MapToMultiviewerViewDataModels(this IEnumerable<MultiviewerViewData> viewDatas)
        {
            var models = new List<IMultiviewerViewDataModel>();
            foreach(var viewData in viewDatas ?? Enumerable.Empty<MultiviewerViewData>())
            {
                var dataModel = viewData.MapToMultiviewerViewDataModel();
                if (dataModel != null)
                    models.Add(dataModel);
            }
            return models;
        }

        public static IMultiviewerViewDataModel MapToMultiviewerViewDataModel(this MultiviewerViewData data)
        {
            IMultiviewerViewDataModel dataModel = null;
            // Dispatches on the record's runtime type to the matching typed overload; an unknown
            // derived type is logged and yields null, which MapToMultiviewerViewDataModels filters
            // out.
            switch (data)
            {
                case MultiviewerViewViData viData:
                    dataModel = viData.MapToMultiviewerViewDataModel();
                    break;
                case MultiviewerViewInputData inputData:
                    dataModel = inputData.MapToMultiviewerViewDataModel();
                    break;
                case MultiviewerViewOutputData outputData:
                    dataModel = outputData.MapToMultiviewerViewDataModel();
                    break;
                default:
                    _logger.Warn($"Unable to map {nameof(MultiviewerViewData)}. No match for derived type of {data.GetType()} found.");
                    break;
            }
            return dataModel;
        }

        /// <summary>
        /// OriginName looks up the resource string whose key is the ViewType's name; if no such
        /// entry exists GetString returns null, and the interpolated name ends after the prefix and
        /// a space.
        /// </summary>
        public static IMultiviewerViewDataModel MapToMultiviewerViewDataModel(this MultiviewerViewViData data)
        {
            return new ViMultiviewerViewDataModel
            {
                ViewType = data.ViewType,
                Id = data.Id,
                OriginName = $"{SyrovioCoreStringResources.CustomOriginNamePrefix} {SyrovioCoreStringResources.ResourceManager.GetString(data.ViewType.ToString())}",
                Left = data.Left,
                Top = data.Top,
                Width = data.Width,
                Height = data.Height,
                BorderColor = new Color(data.BorderColor),
                BorderThickness = data.BorderThickness,
                LabelStacking = data.LabelStacking.MapToOrientation(),
                ShowCustomLabel = data.ShowCustomLabel,
                Label = data.Label.MapToMultiviewerLabelModel(),
                ViSectionType = data.SectionType,
                SectionLeft = data.SectionLeft,
                SectionTop = data.SectionTop,
                SectionWidth = data.SectionWidth,
                SectionHeight = data.SectionHeight,
                PixelSpaceId = data.PixelSpaceId,
                ShowPixelSpaceName = data.ShowPixelSpaceName
            };
        }

        /// <summary>
        /// A non-negative InputNumber gives a one-based name, so 2 becomes the input prefix
        /// followed by 3; a negative number leaves OriginName empty. ViewType is not set by this
        /// mapper.
        /// </summary>
        public static IMultiviewerViewDataModel MapToMultiviewerViewDataModel(this MultiviewerViewInputData data)
        {
            return new InputMultiviewerViewDataModel
            {
                Id = data.Id,
                OriginName = data.InputNumber >= 0 ? $"{SyrovioCoreStringResources.InputOriginNamePrefix} {data.InputNumber + 1}" : string.Empty,
                Left = data.Left,
                Top = data.Top,
                Width = data.Width,
                Height = data.Height,
                BorderColor = new Color(data.BorderColor),
                BorderThickness = data.BorderThickness,
                LabelStacking = data.LabelStacking.MapToOrientation(),
                ShowCustomLabel = data.ShowCustomLabel,
                Label = data.Label.MapToMultiviewerLabelModel(),
                InputNumber = data.InputNumber,
                ShowSourceName = data.ShowSourceName,
                ShowInputNumber = data.ShowInputNumber
            };
        }

        /// <summary>
        /// Same naming rule as for inputs: OutputNumber 0 becomes the output prefix followed by 1,
        /// and a negative number leaves OriginName empty.
        /// </summary>
        public static IMultiviewerViewDataModel MapToMultiviewerViewDataModel(this MultiviewerViewOutputData data)
        {
            return new OutputMultiviewerViewDataModel
            {
                Id = data.Id,
                OriginName = data.OutputNumber >= 0 ? $"{SyrovioCoreStringResources.OutputOriginNamePrefix} {data.OutputNumber + 1}" : string.Empty,
                Left = data.Left,
                Top = data.Top,
                Width = data.Width,
                Height = data.Height,
                BorderColor = new Color(data.BorderColor),
                BorderThickness = data.BorderThickness,
                LabelStacking = data.LabelStacking.MapToOrientation(),
                ShowCustomLabel = data.ShowCustomLabel,
                Label = data.Label.MapToMultiviewerLabelModel(),
                OutputNumber = data.OutputNumber,
                ShowOutputName = data.ShowOutputName,
                ShowOutputNumber = data.ShowOutputNumber
            };
        }

        /// <summary>
        /// A null sequence yields an empty list; each record maps to exactly one model, with no
        /// filtering.
        /// </summary>
        public static IEnumerable<IMultiviewerModel> MapToMultiviewerModels(this IEnumerable<MultiviewerConfigData> multiviewerDatas)
        {
            var configDataList = new List<IMultiviewerModel>();
            foreach (var configData in multiviewerDatas ?? Enumerable.Empty<MultiviewerConfigData>())
                configDataList.Add(configData.MapToMultiviewerModel());
            return configDataList;
        }

        /// <summary>
        /// Colors are stored as uint and rebuilt as Color; Bold, Italic and SeparatorLine move to
        /// IsBold, IsItalic and HasSeparatorLine.
        /// </summary>
        public static MultiviewerLabelModel MapToMultiviewerLabelModel(this MultiviewerLabelData data)
        {
            return new MultiviewerLabelModel
            {
                Position = data.Position,
                CustomText = data.CustomText,
                BackgroundColor = new Color(data.BackgroundColor),
                ForegroundColor = new Color(data.ForegroundColor),
                FontSize = data.FontSize,
                IsBold = data.Bold,
                IsItalic = data.Italic,
                HasSeparatorLine = data.SeparatorLine
            };
        }

        public static Orientation MapToOrientation(this MultiviewerLabelStacking labelStacking)
        {
            // Vertical is the fallback: a value that is neither Horizontal nor Vertical logs a
            // warning and still maps to Vertical.
            var orientation = Orientation.Vertical;
            switch (labelStacking)
            {
                case MultiviewerLabelStacking.Horizontal:
                    orientation = Orientation.Horizontal;
                    break;
                case MultiviewerLabelStacking.Vertical:
                    orientation = Orientation.Vertical;
                    break;
                default:
                    _logger.Warn($"Unable to map {nameof(MultiviewerLabelStacking)} value ({labelStacking}) to a value of {nameof(Orientation)}");
                    break;
            }
            return orientation;
        }

        public static MultiviewerConfigData MapToMultiviewerConfigData(this IMultiviewerModel multiviewerModel, IEnumerable<IMultiviewerViewDataModel> viewDataModels = null)
        {
            // A non-null viewDataModels is saved in place of the model's own MultiviewerViews;
            // passing null saves the model's current views.
            var viewModels = viewDataModels ?? multiviewerModel.MultiviewerViews;
            return new MultiviewerConfigData
            {
                Id = multiviewerModel.Id,
                FrameId = multiviewerModel.FrameId,
                OutputPortId = multiviewerModel.OutputPortId,
                Name = multiviewerModel.Name,
                BackgroundColor = (uint)multiviewerModel.BackgroundColor,
                Views = viewModels.MapToMultiviewerViewDatas().ToList()
            };
        }

        /// <summary>
        /// A null sequence yields an empty list. Unlike the loading direction, an entry is added
        /// even when MapToMultiviewerViewData returns null for an unrecognized model type.
        /// </summary>
        public static IEnumerable<MultiviewerViewData> MapToMultiviewerViewDatas(this IEnumerable<IMultiviewerViewDataModel> multiviewerViewModels)
        {
            var viewDataList = new List<MultiviewerViewData>();
            foreach (var multiviewerViewModel in multiviewerViewModels ?? Enumerable.Empty<IMultiviewerViewDataModel>())
                viewDataList.Add(multiviewerViewModel.MapToMultiviewerViewData());
            return viewDataList;
        }

        public static MultiviewerViewData MapToMultiviewerViewData(this IMultiviewerViewDataModel model)
        {
            MultiviewerViewData viewData = null;
            // Each model class maps to its record class. Frame views are
            // OutputMultiviewerViewDataModel instances, so they take the output branch, whose
            // mapper does not write ViewType.
            switch (model)
            {
                case OutputMultiviewerViewDataModel outputModel:
                    viewData = outputModel.MapToMultiviewerViewOutputData();
                    break;
                case InputMultiviewerViewDataModel inputModel:
                    viewData = inputModel.MapToMultiviewerViewInputData();
                    break;
                case ViMultiviewerViewDataModel viModel:
                    viewData = viModel.MapToMultiviewerViewViData();
                    break;
                default:
                    break;
            }
            return viewData;
        }

        /// <summary>
        /// ViewType, OriginName and FrameId are not written; on load OriginName is rebuilt from
        /// OutputNumber.
        /// </summary>
        public static MultiviewerViewOutputData MapToMultiviewerViewOutputData(this OutputMultiviewerViewDataModel model)
        {
            return new MultiviewerViewOutputData
            {
                Id = model.Id,
                BorderColor = (uint)model.BorderColor,
                BorderThickness = (int)model.BorderThickness,
                Label = model.Label.MapToMultiviewerLabelData(),
                LabelStacking = model.LabelStacking.MapToMultiviewerLabelStacking(),
                ShowCustomLabel = model.ShowCustomLabel,
                Left = model.Left,
                Top = model.Top,
                Width = model.Width,
                Height = model.Height,
                OutputNumber = model.OutputNumber,
                ShowOutputNumber = model.ShowOutputNumber,
                ShowOutputName = model.ShowOutputName
            };
        }

        /// <summary>
        /// Mirrors the output mapper for inputs; OriginName is not stored, and on load it is
        /// rebuilt from InputNumber.
        /// </summary>
        public static MultiviewerViewInputData MapToMultiviewerViewInputData(this InputMultiviewerViewDataModel model)
        {
            return new MultiviewerViewInputData
            {
                Id = model.Id,
                BorderColor = (uint)model.BorderColor,
                BorderThickness = (int)model.BorderThickness,
                Label = model.Label.MapToMultiviewerLabelData(),
                LabelStacking = model.LabelStacking.MapToMultiviewerLabelStacking(),
                ShowCustomLabel = model.ShowCustomLabel,
                Left = model.Left,
                Top = model.Top,
                Width = model.Width,
                Height = model.Height,
                InputNumber = model.InputNumber,
                ShowInputNumber = model.ShowInputNumber,
                ShowSourceName = model.ShowSourceName
            };
        }

        /// <summary>
        /// ViewType is kept here because on load it selects the OriginName resource; the section
        /// rectangle and PixelSpaceId are also stored.
        /// </summary>
        public static MultiviewerViewViData MapToMultiviewerViewViData(this ViMultiviewerViewDataModel model)
        {
            return new MultiviewerViewViData
            {
                Id = model.Id,
                ViewType = model.ViewType,
                BorderColor = (uint)model.BorderColor,
                BorderThickness = (int)model.BorderThickness,
                Label = model.Label.MapToMultiviewerLabelData(),
                LabelStacking = model.LabelStacking.MapToMultiviewerLabelStacking(),
                ShowCustomLabel = model.ShowCustomLabel,
                Left = model.Left,
                Top = model.Top,
                Width = model.Width,
                Height = model.Height,
                SectionType = model.ViSectionType,
                ShowPixelSpaceName = model.ShowPixelSpaceName,
                PixelSpaceId = model.PixelSpaceId,
                SectionLeft = model.SectionLeft,
                SectionTop = model.SectionTop,
                SectionWidth = model.SectionWidth,
                SectionHeight = model.SectionHeight
            };
        }

        /// <summary>
        /// Reverse of MapToMultiviewerLabelModel; colors go back to uint through an explicit
        /// conversion from Color.
        /// </summary>
        public static MultiviewerLabelData MapToMultiviewerLabelData(this IMultiviewerLabelModel model)
        {
            return new MultiviewerLabelData
            {
                Position = model.Position,
                CustomText = model.CustomText,
                BackgroundColor = (uint)model.BackgroundColor,
                ForegroundColor = (uint)model.ForegroundColor,
                FontSize = model.FontSize,
                Bold = model.IsBold,
                Italic = model.IsItalic,
                SeparatorLine = model.HasSeparatorLine
            };
        }

        public static MultiviewerLabelStacking MapToMultiviewerLabelStacking(this Orientation orientation)
        {
            // Vertical is the fallback for any value other than Horizontal or Vertical, with a
            // warning logged.
            var labelStacking = MultiviewerLabelStacking.Vertical;
            switch (orientation)
            {
                case Orientation.Horizontal:
                    labelStacking = MultiviewerLabelStacking.Horizontal;
                    break;
                case Orientation.Vertical:
                    labelStacking = MultiviewerLabelStacking.Vertical;
                    break;
                default:
                    _logger.Warn($"Unable to map {nameof(Orientation)} value ({orientation}) to a value of {nameof(MultiviewerLabelStacking)}");
                    break;
            }
            return labelStacking;
        }

        public static Int32Rect GetBounds(this IMultiviewerViewDataModel model)
        {
            // Packs the view's integer position and size into an Int32Rect, for example to test
            // points with Contains.
            return new Int32Rect(model.Left, model.Top, model.Width, model.Height);
        }

        public static bool Contains(this Int32Rect rect, int x, int y)
        {
           // Half-open test: the left and top edges count as inside, the right and bottom edges do
           // not. For a rect at (10, 20) sized 100x50, x = 109 is inside and x = 110 is outside.
           return rect.X <= x && rect.Y <= y & x < rect.X + rect.Width && y < rect.Y + rect.Height;
        } 

        public static void SetBounds(this IMultiviewerViewDataModel model, Rect newBounds)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties going to the even one, so
            // 10.5 becomes 10 and 11.5 becomes 12; a value outside the int range throws
            // OverflowException.
            model.Left = Convert.ToInt32(newBounds.X);
            model.Top = Convert.ToInt32(newBounds.Y);
            model.Width = Convert.ToInt32(newBounds.Width);
            model.Height = Convert.ToInt32(newBounds.Height);
        }

    }
}
