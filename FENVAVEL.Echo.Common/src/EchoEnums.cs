/*
 * String constants grouped by category (product type, application, I/O interface), so callers can
 * compare or switch on fixed text rather than repeat literals.
 */
namespace FENVAVEL.Echo.Common
{
    public static class ProductType
    {
        public const string E4K = "E4K";
    }

    public static class ProductApplication
    {
        public const string KVM = "KVM";
        public const string PPG = "PPG";
        public const string EVLEDEX = "EVLEDEX";
    }

    public static class IOInterface
    {
        public const string HDMI = "HDMI";
        public const string DP = "DP";
        public const string SDI = "SDI";
        public const string SFP = "SFP";
    }
}
