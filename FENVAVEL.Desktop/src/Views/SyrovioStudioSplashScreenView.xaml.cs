/*
 * The splash window binds to its view model and closes itself when the view model raises
 * RequestClose. After closing it raises ViewClosed for its owner. It can be dragged with the left
 * mouse button. It is shown topmost, and that flag is cleared again once the window has loaded.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Views
{
    public partial class SyrovioStudioSplashScreenView : ISplashScreenView
    {
        public event System.Action? ViewClosed;

        public SyrovioStudioSplashScreenView(ISplashScreenViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            // This handler stays attached for the window's lifetime and is never removed.
            viewModel.RequestClose += (s, e) => Close();
        }

        public void ShowMyView()
        {
            Topmost = true;
            Visibility = Visibility.Visible;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // ViewClosed is raised only after base.OnClosed has finished, so listeners see a fully
            // closed window.
            ViewClosed?.FireEvent();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is held, hence the check.
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fix for the mainwindow stealing focus after this window closed.
            Topmost = false;
        }

    }
}
