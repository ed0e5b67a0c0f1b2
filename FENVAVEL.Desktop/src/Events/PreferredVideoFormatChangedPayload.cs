/*
 * Payload naming the new preferred video format; the reference is set once in the constructor and
 * exposed read-only.
 */
using FENVAVEL.Desktop.Contracts.Data;

namespace FENVAVEL.Desktop.Events;

public class PreferredVideoFormatChangedPayload
{
    public IVideoFormatModel PreferredVideoFormat { get; }

    public PreferredVideoFormatChangedPayload(IVideoFormatModel preferredVideoFormat)
    {
        PreferredVideoFormat = preferredVideoFormat;
    }
}
