/*
 * Describes a disposable tab page with its header, editable footer, validation state, visibility,
 * navigation permission and tab order.
 */
using System;
namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public interface IConfigurationManagerPage : IDisposable
    {
        string Header { get; }
        string Footer { get; set; }
        TabValidationResult ValidationResult { get; set; }
        bool CanNavigateTo { get; }
        bool IsVisible { get; }
        int TabIndex { get; }
    }
}
