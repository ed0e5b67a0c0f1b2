/*
 * Turns raw EDID data into display models for the EDID manager view. Each entry is wrapped in an
 * Edid.Edid instance, and the model is filled from its extension flags and a display-specs model
 * built from that same instance. Null input yields an empty list or a default EdidManagerModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Desktop.Data.EdidManager;
using FENVAVEL.Edid;
using FENVAVEL.Logging;

namespace FENVAVEL.Desktop.Services;

public static class EdidServiceExtensions
{
    private static readonly ILogger _logger = ILoggerFactory.CreateLogger( "ServiceExtensions" );

    /// <summary>
    /// From Service to App list converter for updating the right side bar.
    /// </summary>
    public static IEnumerable<IEdidManagerModel> ConvertRawListToDisplayList(
        this IEnumerable<EdidData>? listToConvertToDisplayList )
    {
        // ToList builds the result once, and a null source gives an empty collection. Items go
        // straight to the private converter, so unlike the single-item method they are not checked
        // for a null Raw.
        return listToConvertToDisplayList?.Select( temp => temp.ConvertRawEdidToDisplayEdid() ).ToList()
            ?? [];
    }

    /// <summary>
    /// Converts a single raw Edid to a Display Edid.
    /// </summary>
    /// <param name="edidData">The raw Edid.</param>
    /// <returns>The Display Edid.</returns>
    public static IEdidManagerModel ConvertEdidDataToDisplayEdid( this EdidData? edidData )
        => edidData?.Raw != null ? edidData.ConvertRawEdidToDisplayEdid() : new EdidManagerModel();

    private static IEdidManagerModel ConvertRawEdidToDisplayEdid( this EdidData? edid )
    {
        if ( edid == null )
            return new EdidManagerModel();

        Edid.Edid edidInstance = new Edid.Edid( edid );

        List<ChromaSampling> supportedChromaOptions = [];

        // Enum.GetValues visits members in ascending value order, but only RGB and YCbCr444 are
        // kept, so the list is the same for every EDID.
        foreach ( var value in Enum.GetValues( typeof( ChromaSampling ) ) )
        {
            switch ( (ChromaSampling)value )
            {
                case ChromaSampling.RGB:
                    supportedChromaOptions.Add( ChromaSampling.RGB );
                    break;
                case ChromaSampling.YCbCr444:
                    supportedChromaOptions.Add( ChromaSampling.YCbCr444 );
                    break;
                default:
                    continue;
            }
        }

        // A DID extension marks the connector as DisplayPort and anything else as HDMI. Either a
        // DID or a CEA extension counts as having an extension.
        return new EdidManagerModel()
        {
            WarningList = [],
            ConnectorType = edidInstance.EdidData.HasDIDExtension
                                            ? ConnectorType.DisplayPort
                                            : ConnectorType.HDMI,
            HasEdidExtension = edidInstance.EdidData.HasDIDExtension
                                            || edidInstance.HasCeaExtension,
            HasTrue4K = edidInstance.HasTrue4K,
            SupportedChromaOptions = supportedChromaOptions,
            MyMainEdidDisplaySpecsModel = new EdidDisplaySpecsModel( edidInstance )
        };
    }
}
