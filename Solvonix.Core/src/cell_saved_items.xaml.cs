/*
 * Creates the saved-items cell, building its view through InitializeComponent.
 */
#pragma warning disable
namespace Solvonix.Core
{
	public partial class cell_saved_items : global::Solvonix.Core.BaseContentView
	{
		
		public cell_saved_items()
		{
			InitializeComponent();
		}
	}
}
#pragma warning restore
