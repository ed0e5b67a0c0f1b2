/*
 * Whether a source is routed and working, routed but not working, or not routed.
 */
namespace FENVAVEL.Desktop.Contracts.Data
{
    public enum SourceRouteState
    {
        RoutedWorking,
        RoutedNotWorking,
        NotRouted
    }
}
