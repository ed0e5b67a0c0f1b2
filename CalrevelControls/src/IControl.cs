namespace Calrevel.Controls
{
    // shells: members are added as callers need them
    public interface IControl { }

    public interface IControlPropertyInfoProvider { }

    public interface IControlPropertyInfoConsumer { }

    public interface IControlDrawingDataUpdateConsumer { }

    public interface IControlClientDataObjectChangedConsumer { }

    public interface IControlUserOptionsChangedConsumer { }

    public interface IControlInputConfigEventConsumer { }

    public interface IControlOutputConfigConsumer { }

    public interface IControlScriptConsumer { }

    public interface IControlScriptEditedProvider { }

    public class InfoBase { }

    public class ScriptRunEventArgs : EventArgs { }

    public class OutputAppliedEventArgs : EventArgs { }
}
