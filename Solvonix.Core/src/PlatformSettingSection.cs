/*
 * Chooses which system settings section IPlatformService.OpenSettings targets.
 */
namespace Solvonix.Core
{
    public enum PlatformSettingSection
    {
        ApplicationSettings,
        LocationServices
    }
}
