/*
 * Lists app maintenance states, with None set to zero explicitly as the default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
	public enum AppMaintenanceStatus
	{
		None = 0,
		TechnicalProblem,
		ForcedUpdate,
		SuggestedUpdate,
		MaintenanceMode,
		DeviceNotSupported
	}
}
