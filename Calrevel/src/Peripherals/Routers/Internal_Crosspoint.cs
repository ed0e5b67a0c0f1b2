/*
 * A Virtual router that also carries ControlLevel and LevelCount as plain stored values, adding no
 * behaviour.
 */
using Calrevel.Peripherals.Routers;

namespace Calrevel.Peripherals.Routers
{
    public class Internal_Crosspoint : Virtual, ILevelControlledRouter
    {
        public int ControlLevel { get; set; }
        public int LevelCount { get; set; }

        public Internal_Crosspoint()
        {
        }
    }
}
