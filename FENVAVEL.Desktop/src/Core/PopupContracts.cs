using System;
using System.Windows;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// A view model shown as a popup; raising ClosePopupEvent closes its popup.
    /// </summary>
    public interface IPopupViewModel
    {
        event EventHandler ClosePopupEvent;
    }

    /// <summary>
    /// Shows view models as modal, modeless or inner overlay popups, drawn by the registered templates.
    /// </summary>
    public interface ICustomPopupService
    {
        void RegisterPopupTemplates(ResourceDictionary templates);
        void RequestModalPopup(IPopupViewModel popupViewModel, bool useMainWindowForOwner = false);
        void RequestWindowPopup(IPopupViewModel popupViewModel);
        void RequestInnerPopup(IPopupViewModel popupViewModel);
    }
}
