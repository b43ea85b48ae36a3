/*
 * Code-behind for a compiled XAML view based on BaseContentView, adding no logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_vertical_space : BaseContentView
	{		
		public cell_vertical_space ()
		{
			// Builds the content declared in the XAML; without it the view stays empty.
			InitializeComponent ();
		}        
	}
}
