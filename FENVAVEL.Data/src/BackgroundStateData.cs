/*
 * Immutable snapshot of two Guids, CurrentId and NextId, together with a double Opacity; the
 * constructor does no range check on the opacity.
 */
using System;

namespace FENVAVEL.Data
{
    public class BackgroundStateData
    {
        public Guid CurrentId { get; private set; }
        public Guid NextId { get; private set; }
        public double Opacity { get; private set; }

        public BackgroundStateData(Guid currentId, Guid nextId, double opacity)
        {
            CurrentId = currentId;
            NextId = nextId;
            Opacity = opacity;
        }
    }
}
