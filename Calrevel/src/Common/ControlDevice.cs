/*
 * Settings for a control device: the layers it drives as top, bottom and key, its device type,
 * flags and name. NormalizeDevice reorders the top and bottom layers of a mixer device based on
 * the bus each layer sits on.
 */
using System;
using FENVAVEL;
using FENVAVEL.Data;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
    [Serializable]
    public class ControlDevice : FENVAVEL.IIdentifiable<int>
    {
        public int Id { get; set; } = -1;
		public int TopLayer		= 1;
		public int BotLayer		= 2;
		public int KeyLayer		= 3;
		public DeviceTypes Type = DeviceTypes.MIXR;
		public bool MorphEnabled = true;
		public bool ThruBlack = false;
        public string Name = string.Empty;

		public ControlDevice()
		{
		}

        public void NormalizeDevice(SystemMgr sys)
        {
            if (Type == DeviceTypes.MIXR)
            {
                var topBus = sys.GetLayerBus(TopLayer);
                var botBus = sys.GetLayerBus(BotLayer);

                // ensure that PGM > (PVW|OFF) and PVW > OFF ordering preference for Layer Busses
                if (botBus == LayerBus.PGM && (topBus == LayerBus.PVW || topBus == LayerBus.OFF))
                {
                    int tempLayer = BotLayer;
                    BotLayer = TopLayer;
                    TopLayer = tempLayer;
                }
                else if (botBus == LayerBus.PVW && topBus == LayerBus.OFF)
                {
                    int tempLayer = BotLayer;
                    BotLayer = TopLayer;
                    TopLayer = tempLayer;
                }
            }
        }
	}
}
