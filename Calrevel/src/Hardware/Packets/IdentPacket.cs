/*
 * Reads an identification packet whose first word gives the module type, and formats it together
 * with the frame and port ids held by the base packet.
 */
using System;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Sys;

namespace Calrevel.Hardware.Packets
{
    [Serializable]
    public class IdentPacket : Packet
    {
        public ModuleType ModType => (ModuleType)this[0];

        #region Constructors

        public IdentPacket()
        {
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return $"Type = {ModType}, Frame = {FrameID}, Port = {PortID}";
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
