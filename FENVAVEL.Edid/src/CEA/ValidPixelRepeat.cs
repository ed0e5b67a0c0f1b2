/*
 * Holds a set of pixel repetition factors with an IsAviPixelRepeatRequired flag; the constructor
 * sets both, and the flag defaults to false.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class ValidPixelRepeat
    {
        public PixelRepetitionFactor[] PixelRepetitions;
        public bool IsAviPixelRepeatRequired;

        public ValidPixelRepeat(PixelRepetitionFactor[] pr, bool req = false)
        {
            PixelRepetitions = pr;
            IsAviPixelRepeatRequired = req;
        }
    }
}
