/*
 * Holds one public store number field and has no behavior.
 */
namespace Solvonix.Core
{
	public class MembershipParameter
	{
		public int StoreNumber;
	}
}
