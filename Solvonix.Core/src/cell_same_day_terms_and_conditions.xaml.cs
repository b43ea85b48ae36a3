/*
 * Constructs the same-day terms cell, with InitializeComponent building its view from markup on
 * creation.
 */
#pragma warning disable
namespace Solvonix.Core
{
	public partial class cell_same_day_terms_and_conditions : global::Solvonix.Core.BaseContentView
	{
		
		public cell_same_day_terms_and_conditions()
		{
			InitializeComponent();
		}
	}
}
#pragma warning restore
