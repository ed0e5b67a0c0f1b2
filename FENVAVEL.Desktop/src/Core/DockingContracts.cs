using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// The docking control behind the docking manager; pane events name the pane by its serialization tag.
    /// </summary>
    public interface IDockAdapter
    {
        event EventHandler<DockPaneLoadingEventArgs> DockPaneLoading;
        event EventHandler<DockPaneOpenedEventArgs> DockPaneOpened;
        event EventHandler<DockPaneClosedEventArgs> DockPaneClosed;
        void AddViewPane(string regionName, DependencyObject viewPane);
        void ActivateViewPane(Type viewType);
        void FloatViewPane(Type viewType);
        void HideViewPane(Type viewType);
        void SaveLayout(Stream stream);
        void LoadLayout(Stream stream);
        void ClearLayout();
        bool CheckIfViewPaneExists(Type viewPaneType);
    }

    /// <summary>
    /// Lets modules register views and place them in the shell's dock.
    /// </summary>
    public interface IDockingManager
    {
        IDockAdapter Dock { get; set; }
        string DockLayoutPath { get; set; }
        Guid ActiveLayoutId { get; set; }
        void RegisterView(Type viewType);
        void AddViewToDock<T>(string regionName) where T : DependencyObject;
        void AddViewToDockAndFloat<T>(string regionName) where T : DependencyObject;
        void HideViewPane<T>() where T : DependencyObject;
        void ActivateViewPane<T>() where T : DependencyObject;
        Task SaveDockLayout(Guid layoutId);
        Task SaveActiveDockLayout();
        void DeleteDockLayout(Guid layoutId);
        bool LoadDockLayout(Guid layoutId);
        void ResetDockLayout(Guid layoutId);
        bool DoesLayoutFileExist(Guid layoutId);
    }

    /// <summary>
    /// A pane whose view state is saved and restored with the dock layout.
    /// </summary>
    public interface IDockPaneViewState
    {
        object ViewState { get; set; }
    }

    public class DockPaneLoadingEventArgs : EventArgs
    {
        public DockPaneLoadingEventArgs(string paneTypeName) => PaneTypeName = paneTypeName;

        public string PaneTypeName { get; }

        /// <summary>Set by a subscriber to the view the dock should show.</summary>
        public DependencyObject PaneTypeInstance { get; set; }
    }

    public class DockPaneOpenedEventArgs : EventArgs
    {
        public DockPaneOpenedEventArgs(string paneTypeName) => PaneTypeName = paneTypeName;

        public string PaneTypeName { get; }
    }

    public class DockPaneClosedEventArgs : EventArgs
    {
        public DockPaneClosedEventArgs(string paneTypeName) => PaneTypeName = paneTypeName;

        public string PaneTypeName { get; }
    }
}
