/*
 * Converts a router object into a RouterData record, adding transport-specific fields according to
 * its runtime type. Also tests whether a record describes the internal crosspoint.
 */
using System;
using Calrevel.Peripherals.Routers;
using Calrevel.Common;

namespace Calrevel.Extensions
{
    public static class RouterExtensions
    {
        /// <summary>
        /// The comparison ignores case, and a null record or a null RouterType returns false.
        /// </summary>
        public static bool IsInternalCrosspoint(this RouterData routerData) => "Internal_Crosspoint".Equals(routerData?.RouterType, StringComparison.InvariantCultureIgnoreCase);
        /// <summary>
        /// Returns null for a null router. IP and serial fields are exclusive of each other, while
        /// level control is checked separately and can combine with either.
        /// </summary>
        public static RouterData ToRouterData(this RouterBase router, int id)
        {
            if (router == null)
            {
                return null;
            }

            var routerData = new RouterData(id, router.Inputs, router.Outputs, router.GetType().Name, router.Name, router.Stackable);
            routerData.ConnectorType = router.ConnectorType;
            routerData.TransportType = router.TransportType;

            if (router is IPRouter ipRouter)
            {
                routerData.IPAddress = ipRouter.RemoteIP;
                routerData.Port = ipRouter.RemotePort;
                routerData.PortConfigurable = ipRouter.RemotePortUserDefinable;
                routerData.IPRouter = true;

                // Syrovio routers take the port from their own Port property, replacing the remote
                // port set just above.
                if (router is SyrovioRouter syrovio)
                {
                    routerData.Port = syrovio.Port;
                }
            }
            else if (router is SerialRouterBase serialRouter)
            {
                routerData.Port = serialRouter.Port;
                routerData.SerialRouter = true;
            }

            if (router is ILevelControlledRouter lcRouter)
            {
                routerData.ControlLevel = lcRouter.ControlLevel;
                routerData.LevelCount = lcRouter.LevelCount;
                routerData.LevelControlledRouter = true;
            }

            // Patch entries are copied one by one into the record's own Patch collection.
            if (router.Patch != null)
            {
                foreach (var kvp in router.Patch)
                {
                    routerData.Patch[kvp.Key] = kvp.Value;
                }
            }

            // One crosspoint is copied per output index, from 0 up to Outputs minus one.
            for (var i = 0; i < router.Outputs; i++)
            {
                routerData.Crosspoints[i] = router.Crosspoints[i];
            }

            return routerData;
        }
    }
}
