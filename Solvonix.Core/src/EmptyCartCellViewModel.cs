/*
 * Holds the caller's shop command for the empty-cart cell to bind to; it adds no logic.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
	public class EmptyCartCellViewModel : BaseCellViewModel
	{
		public IMvxCommand ShopCommand { get; set; }

		public EmptyCartCellViewModel(IMvxCommand shopCommand)
		{
			ShopCommand = shopCommand;
		}
	}
}
