/*
 * Plain parameter object carrying one store number as a public field.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class FoodCoachStoreParameter
	{
		public int StoreNumber;
	}
}
