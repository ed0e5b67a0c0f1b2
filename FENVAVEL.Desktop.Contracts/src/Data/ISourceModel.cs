using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Model representing a source.
    /// </summary>
    // ReSharper disable once PartialTypeWithSinglePart
    public interface ISourceModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Copies the other source data into the current source data.
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        void CopyFrom(ISourceModel sourceData);

        /// <summary>
        /// Creates a copy.
        /// </summary>
        /// <returns>A copy of the source.</returns>
        ISourceModel Copy();

        /// <summary>
        /// Gets or sets the name of the source.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the router id.
        /// </summary>
        int RouterId { get; set; }

        /// <summary>
        /// Gets or sets the router input.
        /// </summary>
        int RouterInput { get; set; }
    }
}
