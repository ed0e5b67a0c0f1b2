/*
 * Shows a splash view on its own STA thread with its own dispatcher, so the window runs apart from
 * the caller's thread. Start builds that thread, waits until it signals that it is ready or has
 * failed, and then returns. The view comes from the injected factory, and closing it shuts the
 * dispatcher down, which ends the thread.
 */
using FENVAVEL.Desktop.Contracts.Data;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace FENVAVEL.Desktop.Services
{
    public class SplashScreenService : ISplashScreenService
    {
        /// <summary>
        /// Factory called on the splash thread, so the view is created on the thread whose
        /// dispatcher owns it.
        /// </summary>
        public delegate ISplashScreenView MakeSplashView();

        private readonly MakeSplashView _makeSplashView;

        public SplashScreenService(MakeSplashView makeSplashView)
        {
            _makeSplashView = makeSplashView;
        }

        public void Start()
        {
            // Ready is set once the thread has its dispatcher; exception is set only if the thread
            // body throws. Start waits on either.
            ManualResetEvent splashThreadReady = new ManualResetEvent(false),
                             splashThreadException = new ManualResetEvent(false);
            Exception threadException = null;

            Thread thread = new Thread(() =>
            {
                try
                {
                    Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

                    // ensure the dispatcher starts executing, so it can be invoked to start the actual splash window
                    splashThreadReady.Set();
                    // Called on the dispatcher's own thread, Invoke runs this delegate
                    // synchronously, before Dispatcher.Run starts the message loop.
                    dispatcher.Invoke(() =>
                    {
                        try
                        {
                            ISplashScreenView splashView = _makeSplashView();

                            splashView.ShowMyView();
                            // Closing the view ends Dispatcher.Run below and lets the thread exit.
                            splashView.ViewClosed += () => dispatcher.InvokeShutdown();
                        }
                        catch (Exception ex)
                        {
                            threadException = ex;
                            // Start has already returned after the ready event, so the failure is reported here.
                            Debug.WriteLine($"Splash screen failed to start: {ex}");

                            dispatcher.InvokeShutdown();
                        }
                    });

                    // Pumps messages for the splash window until InvokeShutdown is called.
                    Dispatcher.Run();
                }
                catch (Exception ex)
                {
                    threadException = ex;
                    // Start may already have disposed the events, in which case Set throws
                    // ObjectDisposedException.
                    try
                    {
                        splashThreadException.Set();
                        splashThreadReady.Set();
                    }
                    catch (ObjectDisposedException)
                    {
                        // Start has already returned, so the failure is reported here.
                        Debug.WriteLine($"Splash screen failed: {ex}");
                    }
                }
            });

            // WPF windows need an STA thread. The cultures are copied so the splash formats text
            // like the caller's thread, and as a background thread it does not keep the process
            // alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.IsBackground = true;
            thread.Name = "Splash Screen";
            thread.Start();

            // Index 0 means ready and 1 means the thread failed first; because ready is set before
            // the view is built, Start does not wait for the window to appear.
            int signaledEventIndex = WaitHandle.WaitAny(new[] { splashThreadReady, splashThreadException });
            if (signaledEventIndex == 1 && threadException != null)
            {
                Debug.WriteLine($"Splash screen failed to start: {threadException}");
            }

            // After disposal, Set calls from the splash thread throw ObjectDisposedException,
            // which its catch handles.
            splashThreadReady.Dispose();
            splashThreadException.Dispose();
        }
    }
}
