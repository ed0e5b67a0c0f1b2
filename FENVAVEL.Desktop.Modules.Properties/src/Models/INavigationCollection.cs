/*
 * Contract for stepping to the next or previous selection.
 */
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.ViewModels;

namespace FENVAVEL.Desktop.Modules.Properties.Models;

public interface INavigationCollection
{
    void GetNextSelection();
    void GetPreviousSelection();
}
