/*
 * Gathers the objects whose controls must receive system manager messages and turns them into a
 * flat list of IControl instances with no duplicates, for the base router. The constructor and
 * AddControlsBeforeStart only store top-level objects, which collectControls later walks
 * recursively through WPF containers. AddControlsAfterStart instead registers IControl items with
 * the base router at once, and also stores them so that later collections include them. The
 * contract interface's Startup and Shutdown forward to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Modules.Legacy
{
    /// <summary>
    /// The MessageRouter class provides the message routing services appropriate for a desktop application.
    /// </summary>
    /// <remarks>For complete documentation on the IMessageRouter interface, refer to that interface.</remarks>
    public class MessageRouter : UIMessageRouter, FENVAVEL.Desktop.Contracts.Services.IMessageRouter
    {

        /// <summary>
        /// Top-level objects to walk, such as panes, hosts or controls. The constructor copies its
        /// input as it is, while later additions skip objects already present.
        /// </summary>
        private IList<object> _controlsToUpdate;

        public MessageRouter(Calrevel.Net.SystemManagerClient smc, IEnumerable<object> controlsToUpdate)
            : base(smc)
        {
            // Copying keeps later additions from changing the caller's sequence; a null argument
            // yields an empty list.
            _controlsToUpdate = controlsToUpdate != null ? new List<object>(controlsToUpdate) : new List<object>();
        }

        public void AddControlsBeforeStart(IEnumerable<object> controlsToUpdate)
        {
            // Only records the objects; they reach the base router when collectControls walks the
            // list.
            this.AddControlsToUpdateList(controlsToUpdate);
        }

        private void AddControlsToUpdateList(IEnumerable<object> controlsToUpdate)
        {
            // A null sequence adds nothing, and Contains uses default equality, so passing the
            // same object twice stores it once.
            foreach (var control in controlsToUpdate ?? System.Linq.Enumerable.Empty<object>())
            {
                if (!_controlsToUpdate.Contains(control))
                    _controlsToUpdate.Add(control);
            }
        }

        public void AddControlsAfterStart(IEnumerable<object> controlsToUpdate)
        {
            // Anything that is not itself an IControl is dropped, so a container passed here is
            // not walked. A null argument leaves controls null and the call does nothing.
            var controls = controlsToUpdate?.Where(x => x is IControl).Cast<IControl>().ToList();
            if (controls != null)
            {
                // Registered with the base router immediately, then stored so that a later
                // collectControls also returns them.
                base.addControls(controls);
                AddControlsToUpdateList(controls);
            }
        }

        /// <summary>
        /// Collects the controls that will receive update messages.
        /// </summary>
        /// <remarks>
        /// This routine is called internally by the class. It is a virtual method and intended to be overridden in derived classes. 
        /// The controls collected by this routine will receive messages generated from the SystemManagerClient processMessage event.
        /// </remarks>
        protected override List< IControl> collectControls()
        {

            // One list is shared through the whole walk, so every level can skip an IControl that
            // another level already found.
            List<IControl> contentList = new List<IControl>();
            processContent(_controlsToUpdate, ref contentList);
            return contentList;
        }

        private void processContent(IEnumerable<object> controlsToUpdate, ref List<IControl> controlList)
        {
            foreach(var obj in controlsToUpdate)
            {
                processContent(obj, controlList);
            }
        }
        /// <summary>
        /// Adds content if it is an IControl, then inspects it as a container; the first matching
        /// type handles it and returns. FrameworkElement is checked last because the other
        /// container types derive from it, so checking it first would reduce each of them to a
        /// DataContext check. Null or unrecognised content adds nothing.
        /// </summary>
        private void processContent(object content, List<IControl> controlList)
        {

            IControl ctrlObj = content as IControl;
            if ((ctrlObj != null) && (!controlList.Contains(ctrlObj)))
            {
                controlList.Add(ctrlObj);
            }

            ContentControl UIObjContent = content as ContentControl;
            if (UIObjContent != null)
            {
                // Only the Content is followed; the ContentControl's own DataContext is not
                // checked.
                processContent(UIObjContent.Content, controlList);
                return;
            }

            Panel panel = content as Panel;
            if (panel != null)
            {
                // Each child element is walked with the same rules; the panel's DataContext is not
                // checked.
                foreach (UIElement innerContent in panel.Children)
                    processContent(innerContent, controlList);
                return;
            }
            ItemsControl itemsControl = content as ItemsControl;
            if (itemsControl != null)
            {
                // Both the list's DataContext and each entry in Items are checked, and entries may
                // be data objects rather than elements.
                IControl ctrlObjL = itemsControl.DataContext as IControl;
                if ((ctrlObjL != null) && (!controlList.Contains(ctrlObjL))) controlList.Add(ctrlObjL);

                foreach (object innerContent in itemsControl.Items)
                    processContent(innerContent, controlList);
                return;
            }

            WindowsFormsHost windHost = content as WindowsFormsHost;
            if (windHost != null)
            {
                // Only the hosted Windows Forms child is checked; its own child controls are not
                // searched.
                IControl ctrlObjL = windHost.Child as IControl;
                if ((ctrlObjL != null) && (!controlList.Contains(ctrlObjL))) controlList.Add(ctrlObjL);
                return;
            }

            FrameworkElement uiElement = content as FrameworkElement;
            if (uiElement != null)
            {
                // Any other element contributes at most its DataContext.
                IControl ctrlObjL = uiElement.DataContext as IControl;
                if ((ctrlObjL != null) && (!controlList.Contains(ctrlObjL))) controlList.Add(ctrlObjL);
                return;
            }
        }


        void FENVAVEL.Desktop.Contracts.Services.IMessageRouter.Startup() => base.Startup();
        void FENVAVEL.Desktop.Contracts.Services.IMessageRouter.Shutdown() => base.Shutdown();
    }
}
