using System;

namespace Calrevel.Common;

/// <summary>
/// Carries raw interrupt bytes; Length gives how many of them are valid.
/// </summary>
public class InterruptEventArgs : EventArgs
{
    public byte[] Data;
    public int Length;
}
