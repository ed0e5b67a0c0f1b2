namespace Calrevel.Controls
{
    // shells: members are added as callers need them
    public interface IControl
    {
        void Startup(Calrevel.Net.SystemManagerClient smc);

        void Shutdown();
    }

    public interface IControlPropertyInfoProvider
    {
        event PropertyInfoHandler PropertyInfoClicked;
    }

    public interface IControlPropertyInfoConsumer { }

    public interface IControlDrawingDataUpdateConsumer
    {
        void OnDrawingDataUpdate(Calrevel.Net.DrawingData data);
    }

    public interface IControlClientDataObjectChangedConsumer
    {
        void OnDataObjectChanged(Calrevel.Common.DataObjectChangedEventArgs e);
    }

    public interface IControlUserOptionsChangedConsumer { }

    public interface IControlInputConfigEventConsumer { }

    public interface IControlOutputConfigConsumer { }

    public interface IControlScriptConsumer { }

    public interface IControlScriptEditedProvider { }

    public class InfoBase { }

    public class ScriptRunEventArgs : EventArgs { }

    public class OutputAppliedEventArgs : EventArgs { }
}
