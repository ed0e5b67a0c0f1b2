using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Implemented by items that are keyed by a video port id.
    /// </summary>
    public interface IVideoPortIdentfiable
    {
        VideoPortId Id { get; set; }
    }
}
