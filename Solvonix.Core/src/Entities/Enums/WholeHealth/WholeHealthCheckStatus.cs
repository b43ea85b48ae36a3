/*
 * Lists whole health check outcomes: passed, failed or skipped, with Passed as zero.
 */
namespace Solvonix.Core.Entities.Enums.WholeHealth
{
	public enum WholeHealthCheckStatus
	{
		Passed,
		Failed,
		Skipped
	}
}
