using System;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using FENVAVEL.Echo.ViewModels;

namespace FENVAVEL.Echo.DiagnosticsView;

/// <summary>
/// Shows a view model through the view named like it: ViewModels.XViewModel gives Views.XView.
/// </summary>
public class ViewLocator : IDataTemplate
{
    public Control Build(object data)
    {
        var type = GetViewType(data);
        return type != null ? (Control)Activator.CreateInstance(type) : new TextBlock { Text = "Not Found: " + data?.GetType().FullName };
    }

    public bool Match(object data) => data is ViewModelBase && GetViewType(data) != null;

    private static Type GetViewType(object data) => data == null ? null : Type.GetType(data.GetType().FullName!.Replace("ViewModel", "View"));
}
