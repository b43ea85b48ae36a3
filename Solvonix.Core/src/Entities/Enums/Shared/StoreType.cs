/*
 * Lists store kinds, with Unknown first as the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
	public enum StoreType
	{
		Unknown,
		Solvonix,
		Unleashed
	}
}
