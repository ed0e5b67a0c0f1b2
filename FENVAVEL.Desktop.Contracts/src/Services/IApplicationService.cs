using Calrevel.Controls;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Services
{
    /// <summary>
    /// Interface representing an application service.
    /// </summary>
    public interface IApplicationService : IControl
    {
        /// <summary>
        /// Saves the current instance for project.
        /// </summary>
        void Save();
    }
}
