using System;
using Prism.Events;

namespace FENVAVEL.Desktop.Events
{
    /// <summary>Published with the view type when a dock pane opens.</summary>
    public class PaneOpenedEvent : PubSubEvent<Type> { }

    /// <summary>Published with the view type when a dock pane closes.</summary>
    public class PaneClosedEvent : PubSubEvent<Type> { }

    /// <summary>Published with the layout id after the dock was cleared for a reset.</summary>
    public class ResetDockLayoutEvent : PubSubEvent<Guid> { }

    /// <summary>Published once the shell has started.</summary>
    public class ApplicationLoadedEvent : PubSubEvent<object> { }

    /// <summary>Published once every module is loaded.</summary>
    public class ModulesLoadedEvent : PubSubEvent<object> { }

    /// <summary>Carries a shell loading message.</summary>
    public class ShellEventLogged : PubSubEvent<string> { }

    /// <summary>Asks for the configuration debugger window (Ctrl+Alt+D).</summary>
    public class ShowConfigurationDebuggerWindowEvent : PubSubEvent { }

    /// <summary>Published when the services start connecting.</summary>
    public class ServicesStartingEvent : PubSubEvent<ServicesStartingPayload> { }

    /// <summary>Published when the services are running.</summary>
    public class ServicesStartedEvent : PubSubEvent<object> { }

    /// <summary>Published when the services have stopped.</summary>
    public class ServicesStoppedEvent : PubSubEvent<object> { }

    /// <summary>Published with the server the services connect to; no subscriber reads it.</summary>
    public class ServicesStartingPayload
    {
        public ServicesStartingPayload(string serverName) { }
    }
}
