/*
 * Records usage as ChannelCapFlags; separate calls reset or clear usages.
 */
namespace FENVAVEL.Echo.Configuration
{
    public interface IUsageInterface
    {
        void ResetUsage();
        void SetUsage(ChannelCapFlags usedAs);
        void ClearUsages();
    }
}
