/*
 * Builds short text labels for configuration items from their concrete type and zero-based Id,
 * shown one-based. GetLogicalName gives an identifier. GetLogicalLocation gives a location-style
 * label and falls back to GetLogicalName for types it does not handle. Type checks run top to
 * bottom and the first match wins, so their order decides which label an item gets.
 */
using FENVAVEL.Echo.Configuration;

namespace FENVAVEL.Echo.Configuration
{
    public static class Extensions
    {
        /// <summary>
        /// Strips system specific information from logical names - this is so when users swap out hardware like BackgroundSources there is no naming conflict
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetLogicalName(this PropertyBase item)
        {
            if (item == null)
                return string.Empty;

            // Ids are zero-based, so a frame with Id 0 is labelled "F1".
            if (item is FrameProperties)
                return $"F{((FrameProperties)item).Id + 1}";

            if (item is OpMonitorProperties)
                return $"OM{((OpMonitorProperties)item).Id + 1}";

            // This check runs before the MultiChannelProperties branch, so a background source or
            // pixel space gets a "B" or "P" label rather than its Name.
            if (item is BackgroundSourceProperties)
                return $"B{((BackgroundSourceProperties)item).Id + 1}";

            if (item is PixelSpaceProperties)
                return $"P{((PixelSpaceProperties)item).Id + 1}";

            // Only multi-channel types not caught above reach this line; a null Name becomes an
            // empty string.
            if (item is MultiChannelProperties)
                return item.Name ?? string.Empty; //MultiChannelProperties names are applied in configurator

            if (item is ChannelProperties)
            {
                string prefix = string.Empty;
                // Outputs are tested before inputs and aux outputs, and any other channel gets
                // "Ch-"; for example, an output with Id 2 becomes "Out-3".
                if (item is OutputProperties) prefix = $"Out-{((ChannelProperties)item).Id + 1}";
                else if (item is InputProperties) prefix = $"In-{((ChannelProperties)item).Id + 1}";
                else if (item is AuxOutputProperties) prefix = $"Aux-{((ChannelProperties)item).Id + 1}";
                else prefix = $"Ch-{((ChannelProperties)item).Id + 1}";

                return prefix;
            }

            if (item is StreamProperties)
            {
                // A stream is labelled by its Name, with null turned into an empty string.
                return ((StreamProperties)item).Name ?? "";
            }

            // Any type not matched above, such as LayerProperties, gets an empty label.
            return string.Empty;
        }

        public static string GetLogicalLocation(this PropertyBase item)
        {
            // A null item gives "--" here, while GetLogicalName gives an empty string.
            if (item == null)
                return "--";

            if (item is OpMonitorProperties)
                return $"OpMon-{((OpMonitorProperties)item).Id + 1}";

            // Aux outputs are tested before the channel branch, so they keep their own "Aux-"
            // label.
            if (item is AuxOutputProperties)
                return $"Aux-{((AuxOutputProperties)item).Id + 1}";

            if (item is MultiviewerProperties)
                return $"Mv-{((MultiviewerProperties)item).Id + 1}";

            if (item is ChannelProperties)
            {
                // The prefix comes from CanOutput, not from the channel's class.
                string prefix = ((ChannelProperties)item).CanOutput ? "Out-" : "In-";
                if (((ChannelProperties)item).Connector == IoConnector.SDI12G)
                {
                    // The label is the one-based frame number followed by a port letter, where
                    // PortId + 65 maps 0 to 'A'; an input on FrameId 0 with PortId 1 reads
                    // "In-1B".
                    return prefix + $"{((ChannelProperties)item).FrameId + 1}{(char)(((ChannelProperties)item).PortId + 65)}";
                }
                else if (((ChannelProperties)item).Connector == IoConnector.HDMI20)
                {
                    // HDMI ports wrap every four, so PortId 4 to 7 map to A to D; an output on
                    // FrameId 0 with PortId 4 reads "Out-1A".
                    return prefix + $"{((ChannelProperties)item).FrameId + 1}{(char)(((ChannelProperties)item).PortId % 4 + 65)}";
                }
                else
                {
                    return prefix + $"{((ChannelProperties)item).FrameId + 1}{(char)(((ChannelProperties)item).PortId + 65)}";
                }
            } 

            if (item is MultiChannelProperties)
            {
                // Any multi-channel item that is not a background source is labelled "PS-".
                string prefix = ((MultiChannelProperties)item) is BackgroundSourceProperties ? "BG-" : "PS-";
                return prefix + $"{((MultiChannelProperties)item).Id + 1}"; 
            }

            // For example, Id 0 reads "Frame 1".
            if (item is FrameProperties)
                return $"Frame {((FrameProperties)item).Id + 1}";

            return item.GetLogicalName();
        }
    }
}
