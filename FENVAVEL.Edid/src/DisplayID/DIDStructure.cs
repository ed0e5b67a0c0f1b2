/*
 * Empty serializable class that implements IDIDStructure and holds no state.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDStructure : IDIDStructure
    {
        public DIDStructure()
        {
        }
    }
}
