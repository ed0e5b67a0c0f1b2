/*
 * Drives the splash screen. Shell loading messages from ShellEventLogged replace the displayed
 * text one at a time, and ModulesLoadedEvent raises RequestClose so the view can close itself.
 * Both handlers can be called from any thread. They route their work through the dispatcher
 * captured at construction, so this object must be created on the UI thread.
 */
using System;
using System.Windows.Threading;
using FENVAVEL.Desktop.Events;
using Prism.Events;
using Prism.Mvvm;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Helpers;
using FENVAVEL.Desktop.Resources;

namespace FENVAVEL.Desktop.ViewModels;

public class SplashScreenViewModel : BindableBase, ISplashScreenViewModel
{
    private readonly Dispatcher _dispatcher;
    private string _displayedText;

    public event EventHandler RequestClose;

    public SplashScreenViewModel(IEventAggregator eventAggregator)
    {
        // Both subscriptions use Prism's default weak reference to this object, so they stay
        // active only while something else, such as the view's DataContext, holds the view model.
        eventAggregator.GetEvent<ShellEventLogged>().Subscribe(AddModulesToList);
        eventAggregator.GetEvent<ModulesLoadedEvent>().Subscribe(ModuleLoadComplete, false);

        _dispatcher = Dispatcher.CurrentDispatcher;

        CopyrightText = string.Format(SyrovioClientResources.SplashScreenCopyRightText, DateTime.Today.Year);
        VersionText = $"{SyrovioClientResources.ApplicationName} {ApplicationInfoHelper.AppVersion}";
    }

    public string DisplayedText
    {
        get => _displayedText;
        set => SetProperty(ref _displayedText, value);
    }

    /// <summary>
    /// Always true, so the guard in ModuleLoadComplete never stops a close.
    /// </summary>
    public bool CanClose => true;

    public string CopyrightText { get; set; }

    public string VersionText { get; set; }

    private void ModuleLoadComplete(object obj)
    {
        if (!CanClose) return;

        PostToUiThread(OnRequestClose);
    }

    private void AddModulesToList(string moduleName)
    {
        PostToUiThread(() => DisplayedText = moduleName);
    }

    protected virtual void OnRequestClose()
    {
        RequestClose?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Runs the work inline when called on the captured dispatcher's thread. Otherwise it queues
    /// the work without waiting, so a background publisher never blocks on the UI.
    /// </summary>
    private void PostToUiThread(Action work)
    {
        if (_dispatcher.CheckAccess())
        {
            work();
        }
        else
        {
            _dispatcher.BeginInvoke(work);
        }
    }
}
