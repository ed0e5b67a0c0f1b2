using Prism.Events;

namespace FENVAVEL.Desktop.Events
{
    /// <summary>Asks the legacy module (FENVAVEL.Desktop.Modules.Legacy) to save the server's data.</summary>
    public class LegacySaveRequestEvent : PubSubEvent { }
}
