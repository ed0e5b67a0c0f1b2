/*
 * Declares the info objects, all derived from InfoBase, that tell a property panel what to show.
 * Most are empty markers, distinguished only by their type. A few carry the identifiers or data
 * their panel needs, set once in the constructor. SourceInfo is the exception, with a settable
 * Name.
 */
namespace Calrevel.Controls
{
    // shells: the info objects the property panels show (members are added as callers need them)
    public class BackgroundContentInfo : InfoBase { }

    public class BasicPresetInfo : InfoBase { }

    public class CommandKeyInfo : InfoBase { }

    public class CueDataInfo : InfoBase { }

    public class DeviceInfo : InfoBase { }

    public class EffectEditInfo : InfoBase { }

    public class EffectInfo : InfoBase { }

    public class FrameConfigInfo : InfoBase
    {
        /// <summary>
        /// Both values are fixed at construction; the class has no setters.
        /// </summary>
        public FrameConfigInfo(int index, int id)
        {
            Index = index;
            Id = id;
        }

        public int Index { get; }

        public int Id { get; }
    }

    public class FrameSettingsInfo : InfoBase { }

    public class FunctionKeyInfo : InfoBase { }

    public class LayerSelectionInfo : InfoBase
    {
        /// <summary>
        /// The array is stored as given, not copied, so later changes to the caller's array show
        /// through LayerIds and ID.
        /// </summary>
        public LayerSelectionInfo(int[] layerIds) => LayerIds = layerIds;

        /// <summary>
        /// A null or empty array is accepted. For example, { 7, 3 } gives ID 7.
        /// </summary>
        public int[] LayerIds { get; }

        // The first selected layer; -1 when none is selected.
        public int ID => LayerIds is { Length: > 0 } ? LayerIds[0] : -1;
    }

    public class NewSourceInfo : InfoBase { }

    public class PixelSpaceInfo : InfoBase
    {
        public PixelSpaceInfo(int id) => ID = id;

        public int ID { get; }
    }

    public class PlayItemInfo : InfoBase { }

    public class RouterInfo : InfoBase
    {
        /// <summary>
        /// Keeps the reference that was passed in.
        /// </summary>
        public RouterInfo(Calrevel.Common.RouterData router)
        {
            Router = router;
        }

        public Calrevel.Common.RouterData Router { get; }
    }

    public class ServerConnectionInfo : InfoBase { }

    public class SourceInfo : InfoBase
    {
        /// <summary>
        /// Settable, unlike the constructor-fixed identifiers of the other info objects.
        /// </summary>
        public string Name { get; set; }
    }

    public class StillInfo : InfoBase { }

    public class SyrovioInputConfigInfo : InfoBase { }

    public class TreatmentInfo : InfoBase { }

    public class UdpProtocolInfo : InfoBase { }

    public class UserOptionsInfo : InfoBase { }
}
