/*
 * Mutable struct bundling a layer id, two Guids and a KeyFrameData; assignment copies every field,
 * so changing a copy leaves the original untouched.
 */
using System;

namespace FENVAVEL.Data
{
    public struct AddLayerData
    {
        public int Id;
        public Guid PixelSpaceId;
        public Guid ContentId;
        public KeyFrameData KeyFrame;

        public AddLayerData(int id, Guid pixelSpaceId, Guid contentId, KeyFrameData keyFrame)
        {
            Id = id;
            PixelSpaceId = pixelSpaceId;
            ContentId = contentId;
            KeyFrame = keyFrame;
        }
    }
}
