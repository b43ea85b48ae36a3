/*
 * Lists platform setting sections: application settings or location services.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
	public enum PlatformSettingSection
	{
		ApplicationSettings,
		LocationServices
	}
}
