using Prism.Events;

namespace FENVAVEL.Desktop.Events
{
    /// <summary>Asks the legacy module (011) to save the server's data.</summary>
    public class LegacySaveRequestEvent : PubSubEvent { }
}
