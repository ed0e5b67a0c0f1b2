/*
 * A value-type snapshot of one layer: its id, name, active flag, the pixel space and content it
 * refers to, the content itself, its Z order and a key frame. Assigning it copies every field.
 */
using System;

namespace FENVAVEL.Data
{
    public struct LayerData
    {
        public int Id;
        public string Name;
        public bool IsActive;
        public Guid PixelSpaceId;
        public Guid ContentId;
        public ContentData Content;
        public int Z;
        public KeyFrameData KeyFrame;
        public LayerData(int id,
                         string name,
                         bool isActive,
                         Guid pixelSpaceId,
                         Guid contentId,
                         ContentData content,
                         int z,
                         KeyFrameData keyFrame)
        {
            this.Id = id;
            this.Name = name;
            this.IsActive = isActive;
            this.PixelSpaceId = pixelSpaceId;
            this.ContentId = contentId;
            this.Content = content;
            this.Z = z;
            this.KeyFrame = keyFrame;
        }
        // do not use hash code because there is no consistency across builds
        public override string ToString()
        {
            // Only Id, Name, IsActive, PixelSpaceId, Content and Z are printed. Content appears
            // inside brackets through its own ToString, while ContentId and KeyFrame are left out.
            return $"Layer {Id} {Name} Active:{IsActive} PS:{PixelSpaceId} LC:[{Content}] Z:{Z}";
        }
    }
}
