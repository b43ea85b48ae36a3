/*
 * Passes a list mode and the prescription context to a vet list.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class VetListParameter
	{
		public VetListViewModelMode Mode { get; set; }
		public RxInfoParameter RxInfoParameter { get; set; }
	}
}
