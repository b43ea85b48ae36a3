/*
 * Lists gender values, with Unknown first as the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
