/*
 * Names the four offsets, 0 to 3, of the Interface100G status block, tagged
 * StatusType.Interface100G. The two Eth status slots come before the two counts.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Interface100G
    {
        public const StatusType Type = StatusType.Interface100G;

        public const ushort EthTxStatusReg = 0;
        public const ushort EthRxStatusReg = 1;
        public const ushort EthTxLocalFaultCount = 2;
        public const ushort EthRxUnlockCount = 3;

        public const int COUNT = 4;
    }
}
