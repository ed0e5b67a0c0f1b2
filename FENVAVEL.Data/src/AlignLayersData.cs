/*
 * Struct pairing an AlignmentType and a CanvasType with the ids of the layers they apply to.
 */
using FENVAVEL.Drawing;
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    public struct AlignLayersData
    {
        public AlignmentType Align;
        public CanvasType Canvas;
        public IEnumerable<int> TargetLayers;

        public AlignLayersData(AlignmentType align, CanvasType canvas, IEnumerable<int> targetLayers)
        {
            Align = align;
            Canvas = canvas;
            // Stores the sequence reference itself, so copies of the struct share the same
            // sequence.
            TargetLayers = targetLayers;
        }
    }
}
