/*
 * Describes a still with a unique identity and change notification. It has a name, an index, a
 * size, program, preview and inline-editing flags, a way to force a thumbnail update, and
 * CopyFrom/Copy duplication.
 */
using System.ComponentModel;
using FENVAVEL.Desktop.Core;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    public interface IStillModel : IUniqueIdentifiable, INotifyPropertyChanged
    {
        string Name { get; set; }

        int Index { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        bool IsInProgram { get; set; }

        bool IsInPreview { get; set; }

        bool IsInlineEditing { get; set; }

        void ForceThumbnailUpdate();


        void CopyFrom(IStillModel otherStillModel);
        IStillModel Copy();
    }
}
