/*
 * Base for view models that need to marshal work back to the thread that created them. The
 * constructor captures that thread's SynchronizationContext, and the Invoke and InvokeAsync
 * overloads send or post to it.
 */
using System;
using System.Threading;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.ViewModels;

public class ViewModelBase : BindableBase
{
    protected SynchronizationContext? SynchronizationContext { get; }

    protected ViewModelBase()
    {
        // The context is null when the object is built on a thread without one; every helper below
        // then has no target.
        SynchronizationContext = SynchronizationContext.Current;
    }

    #region Synchronisation context helper

    /// <summary>
    /// Send blocks the caller until the action finishes on the captured context, while Post below
    /// returns immediately.
    /// </summary>
    public void Invoke(Action action) => SynchronizationContext.Send(_ => action(), null);

    public void InvokeAsync(Action action) => SynchronizationContext.Post(s => action(), null);

    /// <summary>
    /// Dispatches a synchronous message to a synchronization context.
    /// Equivalent to WPF dispatcher Invoke.
    /// </summary>
    public void Invoke(SendOrPostCallback d, object state) => SynchronizationContext.Send(d, state);

    /// <summary>
    /// Dispatches an asynchronous message to a synchronization context.
    /// Equivalent to WPF dispatcher BeginInvoke.
    /// </summary>
    public void InvokeAsync(SendOrPostCallback d, object state = null) => SynchronizationContext.Post(d, state);

    #endregion
}
