/*
 * Turns hardware and configuration data into the desktop models and drawing types that the UI
 * uses. It builds a frame model from a hardware model's capabilities, and turns output formats
 * into video format models. It converts rectangle and colour data into WPF Rect, RectangleI and
 * FENVAVEL Color values. It also maps configuration element types to DataTypes flags in both
 * directions. ToConfigurationElementModels and the collection ToDataTypes both rely on the
 * single-type ToDataTypes switch, so one mapping decides both how flags are read and how they are
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Data.Configuration;
using FENVAVEL.Drawing;
using Calrevel.Common;

namespace FENVAVEL.Desktop.Services;

public static class ConfigurationServiceExtensions
{
    /// <summary>
    /// Layer, input and output counts come from the model info returned by ModelInfoFactory. If the
    /// caller gives no id or revision, the frame gets id -1 and revision 0. IpAddress is set to
    /// fixed display text rather than a real address.
    /// </summary>
    public static IFrameModel ToFrameModel(this HardwareModel model, int id = -1, int hardwareRevision = 0)
    {
        ModelInfoBase modelInfo = ModelInfoFactory.GetModelInfo(model);

        return new FrameModel
        {
            Id = id,
            HardwareModel = model,
            HardwareRevision = hardwareRevision,
            LayerCount = modelInfo.Layers,
            InputCount = modelInfo.Inputs,
            OutputCount = modelInfo.Outputs,
            IpAddress = "< Virtual Frame >"
        };
    }

    /// <summary>
    /// Yields one model for every ConfigurationElementType value except Routers. ShouldClear is
    /// true when the matching flag is set in the input. ToList makes the result a fixed list, so
    /// edits to ShouldClear persist when the list is enumerated again.
    /// </summary>
    public static IEnumerable<IConfigurationElementModel> ToConfigurationElementModels(this DataTypes elements) =>
        Enum.GetValues(typeof(ConfigurationElementType))
            .Cast<ConfigurationElementType>()
            .Where(e => e != ConfigurationElementType.Routers)
            .Select(e => new ConfigurationElementModel
            {
                ElementType = e,
                ShouldClear = elements.HasFlag(e.ToDataTypes())
            })
            .ToList();

    /// <summary>
    /// The collection may be enumerated up to three times, so it must give the same items each
    /// time. An empty collection passes the first All check and gives None. When every item is
    /// selected, the result is the DataTypes.All value itself, not the OR of the listed types.
    /// Otherwise only the selected types are ORed together; for example, Sources and Presets
    /// selected with the rest unselected gives Sources | Presets.
    /// </summary>
    public static DataTypes ToDataTypes(this IEnumerable<IConfigurationElementModel> elements)
    {
        DataTypes result = DataTypes.None;

        if (elements.All(x => !x.ShouldClear))
        {
            result = DataTypes.None;
        }
        else if (elements.All(x => x.ShouldClear))
        {
            result = DataTypes.All;
        }
        else
        {
            foreach (IConfigurationElementModel element in elements)
            {
                if (element.ShouldClear)
                {
                    result |= element.ElementType.ToDataTypes();
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Each listed element type maps to the DataTypes flag of the same name. Any value not listed
    /// falls to the default and gives None.
    /// </summary>
    public static DataTypes ToDataTypes(this ConfigurationElementType elementType)
    {
        switch (elementType)
        {
            case ConfigurationElementType.Sources:
                return DataTypes.Sources;
            case ConfigurationElementType.Presets:
                return DataTypes.Presets;
            case ConfigurationElementType.Scripts:
                return DataTypes.Scripts;
            case ConfigurationElementType.Commands:
                return DataTypes.Commands;
            case ConfigurationElementType.Treatments:
                return DataTypes.Treatments;
            case ConfigurationElementType.Stills:
                return DataTypes.Stills;
            case ConfigurationElementType.PixelSpaces:
                return DataTypes.PixelSpaces;
            case ConfigurationElementType.Routers:
                return DataTypes.Routers;
            case ConfigurationElementType.Layers:
                return DataTypes.Layers;
            case ConfigurationElementType.Outputs:
                return DataTypes.Outputs;
            case ConfigurationElementType.Inputs:
                return DataTypes.Inputs;
            case ConfigurationElementType.Keyframes:
                return DataTypes.Keyframes;
            default:
                return DataTypes.None;
        }
    }

    /// <summary>
    /// ToList converts every format now, not lazily, so later enumeration does not build new model
    /// instances.
    /// </summary>
    public static IEnumerable<IVideoFormatModel> ToVideoFormatModels(this IEnumerable<OutputFormat> formats) =>
        formats.Select(f => f.ToVideoFormatModel()).ToList();

    /// <summary>
    /// HActive and VActive become Width and Height. The other timing, colour and sync fields are
    /// copied across under matching names.
    /// </summary>
    public static IVideoFormatModel ToVideoFormatModel(this OutputFormat format) => new VideoFormatModel
    {
        Id = format.Id,
        Name = format.Name,
        Width = format.HActive,
        Height = format.VActive,
        RefreshRate = format.RefreshRate,
        IsInterlaced = format.Interlaced,
        VTotal = format.VTotal,
        VFrontPorch = format.VFrontPorch,
        VSyncWidth = format.VSyncWidth,
        HTotal = format.HTotal,
        HFrontPorch = format.HFrontPorch,
        HSyncWidth = format.HSyncWidth,
        ColorSpace = format.ColorSpace,
        Gamma = format.Gamma,
        SyncType = format.SyncType,
        IsPrefered = format.IsPreferred,
        SupportedOutputStandards = format.SupportedOutputStandards
    };

    /// <summary>
    /// The WPF Rect constructor throws an ArgumentException when the width or height is negative.
    /// </summary>
    public static Rect ToRect(this RectangleData rectangleData) =>
        new Rect(rectangleData.X, rectangleData.Y, rectangleData.Width, rectangleData.Height);

    public static RectangleI ToRectangleI(this RectangleData rectangleData) =>
        new RectangleI(rectangleData.X, rectangleData.Y, rectangleData.Width, rectangleData.Height);

    /// <summary>
    /// The FENVAVEL colour constructor takes alpha first, then red, green and blue.
    /// </summary>
    public static FENVAVEL.Drawing.Color ToFenvavelColor(this ColorData color) =>
        new FENVAVEL.Drawing.Color(color.A, color.R, color.G, color.B);
}
