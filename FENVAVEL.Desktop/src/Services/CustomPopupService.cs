/*
 * Hosts popup view models in two ways: as separate Telerik RadWindows, modal or modeless, or
 * inside one shared PopupView placed in the Prism "Overlay" region. SetupBasePopupWindow builds
 * window popups: it binds their size and header to the view model, merges the registered templates
 * into the window's resources, and tracks the window both in a dictionary keyed by type and in an
 * open list. A window leaves tracking either when it is closed directly (Closed) or when its view
 * model raises ClosePopupEvent, which also closes it. Templates registered through
 * RegisterPopupTemplates reach every popup through one shared ResourceDictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Models;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Desktop.Views;
using Prism.Regions;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Services
{
    [ExcludeFromCodeCoverage]
    public class CustomPopupService : ICustomPopupService
    {
        private const int EndOfTranslationAnimation = 990;
        /// <summary>
        /// Shared container for every registered template dictionary. It is merged into each popup
        /// window and is also the inner PopupView's Resources.
        /// </summary>
        private readonly ResourceDictionary _popupResources;
        /// <summary>
        /// Keyed by view model type; holds the most recently opened window for each view model type.
        /// </summary>
        private readonly Dictionary<Type, RadWindow> windows;
        /// <summary>
        /// Every window opened through SetupBasePopupWindow and not yet closed, including windows
        /// whose dictionary entry was replaced. Used to find a window from its view model, which is
        /// the window's Content.
        /// </summary>
        private readonly List<RadWindow> openWindows = new List<RadWindow>();
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Created on the first inner popup and reused afterwards; each request replaces its
        /// content.
        /// </summary>
        private PopupView popupView;

        public CustomPopupService(IRegionManager regionManager)
        {
            _regionManager = regionManager;
            _popupResources = new ResourceDictionary();
            windows = new Dictionary<Type, RadWindow>();
        }

        public void RegisterPopupTemplates(ResourceDictionary templates)
        {
            // Adds the dictionary to the shared set, so windows and the PopupView see it through
            // _popupResources.
            _popupResources.MergedDictionaries.Add(templates);
        }

        /// <summary>
        /// useMainWindowForOwner fixes the owner to the main window instead of whichever window is
        /// active.
        /// </summary>
        public void RequestModalPopup(IPopupViewModel popupViewModel, bool useMainWindowForOwner = false)
        {
            var window = SetupBasePopupWindow(popupViewModel, useMainWindowForOwner);
            window.ShowDialog();
            window.BringToFront();
        }

        public void RequestWindowPopup(IPopupViewModel popupViewModel)
        {
            var window = SetupBasePopupWindow(popupViewModel);
            window.Show();
            window.BringToFront();
        }

        public void RequestInnerPopup(IPopupViewModel popupViewModel)
        {
            if (popupView == null)
            {
                popupView = new PopupView { Resources = _popupResources };
            }

            popupView.PopupContent.Content = popupViewModel;
            // Closing an inner popup only plays the Close visual state on PopupGrid. The view
            // stays in the region until the next AddAndActivateView clears it.
            popupViewModel.ClosePopupEvent += popupViewModel_CloseInnerPopup;

            AddAndActivateView("Overlay", popupView, "PopupView",
                popupView.PopupGrid);
        }

        private void popupViewModel_CloseInnerPopup(object sender, EventArgs e)
        {
            VisualStateManager.GoToElementState(popupView.PopupGrid, "Close", true);
        }

        private void AddAndActivateView(string regionName, ContentControl viewToAdd, string viewToAddName,
            FrameworkElement visualStateRoot)
        {
            // All current views are removed first, so the region shows one view at a time. ToList
            // takes a snapshot so the views collection is not changed while it is being
            // enumerated.
            var region = _regionManager.Regions[regionName];
        
            if (region.Views.ToList().Count > 0)
            {
                region.Views.ToList().ForEach(view => region.Remove(view));
            }
        
            _regionManager.Regions[regionName].Add(viewToAdd, viewToAddName);
            _regionManager.Regions[regionName].Activate(viewToAdd);
        
            // Runs the Open visual state with transitions once the view is active; a null root
            // skips this step.
            if (visualStateRoot != null)
                VisualStateManager.GoToElementState(visualStateRoot, "Open", true);
        }

        private RadWindow SetupBasePopupWindow(IPopupViewModel popupViewModel, bool useMainWindowForOwner = false)
        {
            var radWindow = new RadWindow();
            // Registered before setup; a second window of the same view model type replaces the
            // dictionary entry and both stay tracked in openWindows.
            windows[popupViewModel.GetType()] = radWindow;
            openWindows.Add(radWindow);

            var mainWindowLocation = Application.Current.MainWindow.PointToScreen(new Point(0, 0));
            
            // If the view model lacks MinPopupWidth or MaxPopupWidth, or the binding cannot
            // resolve, both limits fall back to 512, so such a popup is exactly 512 wide.
            var binding = new Binding("MinPopupWidth") { FallbackValue = 512d, Source = popupViewModel };
            radWindow.SetBinding(FrameworkElement.MinWidthProperty, binding);
            var maxBinding = new Binding("MaxPopupWidth") { FallbackValue = 512d, Source = popupViewModel };
            radWindow.SetBinding(FrameworkElement.MaxWidthProperty, maxBinding);

            radWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            radWindow.Owner = useMainWindowForOwner ? Application.Current.MainWindow : GetActiveWindow();
            // With SizeToContent and NoResize, the content sets the height, and it sets the width
            // within the bound minimum and maximum.
            radWindow.SizeToContent = true;
            radWindow.HideMaximizeButton = true;
            radWindow.HideMinimizeButton = true;
            radWindow.CanClose = true;
            radWindow.ResizeMode = ResizeMode.NoResize;

            var bindingHeader = new Binding("Header") { FallbackValue = "", Source = popupViewModel };
            radWindow.SetBinding(HeaderedContentControl.HeaderProperty, bindingHeader);

            radWindow.Closed += window_Closed;

            radWindow.Resources.MergedDictionaries.Add(_popupResources);
            // The view model itself is the window's content. Both close paths rely on this to find
            // the window again (w.Content == sender).
            radWindow.Content = popupViewModel;

            popupViewModel.ClosePopupEvent += popupViewModel_ClosePopupEvent;
            
            return radWindow;
        }

        /// <summary>
        /// Handles any close, including one triggered by popup.Close(). The dictionary entry is
        /// dropped only if it still points at this window, so a newer window of the same view model
        /// type stays registered.
        /// </summary>
        private void window_Closed(object sender, WindowClosedEventArgs e)
        {
            var popup = (RadWindow)sender;
            var viewModel = popup.Content;
            RadWindow registered;
            if (windows.TryGetValue(viewModel.GetType(), out registered) && registered == popup)
                windows.Remove(viewModel.GetType());
            openWindows.Remove(popup);
            ((IPopupViewModel)viewModel).ClosePopupEvent -= popupViewModel_ClosePopupEvent;
        }

        /// <summary>
        /// Precondition: sender is the Content of a tracked window, otherwise First throws. After
        /// untracking, popup.Close() raises Closed and window_Closed runs again. By then its
        /// dictionary check fails, the list removal finds nothing, and the unsubscribe has no
        /// effect.
        /// </summary>
        private void popupViewModel_ClosePopupEvent(object sender, EventArgs e)
        {
            var popup = openWindows.First(w => w.Content == sender);
            RadWindow registered;
            if (windows.TryGetValue(sender.GetType(), out registered) && registered == popup)
                windows.Remove(sender.GetType());
            openWindows.Remove(popup);
            ((IPopupViewModel)sender).ClosePopupEvent -= popupViewModel_ClosePopupEvent;
            popup.Close();
        }

        /// <summary>
        /// Same owner choice as in BasicPopupService: the last window reporting IsActive, or else
        /// the main window.
        /// </summary>
        private static Window GetActiveWindow()
        {
            Window activeWindow = Application.Current.MainWindow;
            foreach (Window window in Application.Current.Windows)
            {
                if (window.IsActive) activeWindow = window;
            }

            return activeWindow;
        }
    }
}
