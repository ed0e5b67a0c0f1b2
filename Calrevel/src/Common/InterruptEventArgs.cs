using System;

namespace Calrevel.Common;

/// <summary>
/// EventArgs to support <see cref="InterruptEventHandler"/>. Carries raw interrupt bytes; Length
/// gives how many of them are valid. InterruptData holds the single encoding byte of an interrupt
/// raised with one.
/// </summary>
public class InterruptEventArgs : EventArgs
{
    public byte[] Data;
    public int Length;

    public InterruptEventArgs() { }

    /// <summary>
    /// Instantiate an InterruptEventArgs object.
    /// </summary>
    public InterruptEventArgs(byte iData)
    {
        InterruptData = iData;
    }

    /// <summary>
    /// InterruptData encoding information.
    /// </summary>
    public byte InterruptData { get; set; }
}
