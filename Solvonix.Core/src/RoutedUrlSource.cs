/*
 * Records whether a saved route came from a deep link or a push; this is the value passed to
 * IUrlRoutingService.SaveRoute.
 */
namespace Solvonix.Core
{
    public enum RoutedUrlSource
    {
        DeepLink,
        Push
    }
}
