/*
 * Carries only IsValidMove, which starts true and stays true unless a handler sets it false.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public class ItemMoveEventArgs : EventArgs {
    public bool IsValidMove { get; set; }

    public ItemMoveEventArgs() {
        IsValidMove = true;
    }

}
