/*
 * Declares the contracts a client control implements: Startup and Shutdown around its use of the
 * system manager client, plus one single-method consumer interface for each kind of notification.
 * A control takes only the notifications whose interfaces it implements. The file also declares
 * the event-argument types for a script run and an applied output config.
 */
namespace Calrevel.Controls
{
    // shells: members are added as callers need them
    public interface IControl
    {
        /// <summary>
        /// Shutdown is the counterpart of this call.
        /// </summary>
        void Startup(Calrevel.Net.SystemManagerClient smc);

        void Shutdown();
    }

    public interface IControlPropertyInfoProvider
    {
        event PropertyInfoHandler PropertyInfoClicked;
    }

    public interface IControlPropertyInfoConsumer
    {
        void UserPropertyInfoClicked(InfoBase info);
    }

    public interface IControlDrawingDataUpdateConsumer
    {
        void OnDrawingDataUpdate(Calrevel.Net.DrawingData data);
    }

    public interface IControlClientDataObjectChangedConsumer
    {
        void OnDataObjectChanged(Calrevel.Common.DataObjectChangedEventArgs e);
    }

    public interface IControlUserOptionsChangedConsumer
    {
        void OnUserOptionsChanged();
    }

    public interface IControlInputConfigEventConsumer
    {
        void OnInputConfigApplied(int layerId);
    }

    public interface IControlOutputConfigConsumer
    {
        /// <summary>
        /// Carries the same two values as OutputAppliedEventArgs.
        /// </summary>
        void OnOutputConfigApplied(int outputId, Calrevel.Common.OutputConfig oc);
    }

    public interface IControlScriptConsumer
    {
        /// <summary>
        /// Takes the same three values that ScriptRunEventArgs holds as properties.
        /// </summary>
        void ScriptRun(int scriptId, int cue, bool complete);
    }

    public interface IControlScriptEditedProvider { }

    public class InfoBase { }

    public class ScriptRunEventArgs : EventArgs
    {
        public int ScriptId { get; set; }
        public int Cue { get; set; }
        public bool Complete { get; set; }
    }

    public class OutputAppliedEventArgs : EventArgs
    {
        public int OutputId { get; set; }
        public Calrevel.Common.OutputConfig OutputConfig { get; set; }
    }
}
