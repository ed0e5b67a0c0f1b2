using System;

namespace FENVAVEL.Data
{
    /// <summary>
    /// A named treatment: seven boolean switches named after layer aspects, next to a KeyFrameData
    /// that has fields for the same aspects.
    /// </summary>
    public struct TreatmentData
    {
        public Guid Id;
        public string Name;
        public bool Position;
        public bool Size;
        public bool Opacity;
        public bool Crop;
        public bool PanAndZoom;
        public bool Border;
        public bool Shadow;
        public KeyFrameData KeyFrame;
    }
}
