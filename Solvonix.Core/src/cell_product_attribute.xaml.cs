/*
 * Compiled-XAML BaseContentView; its constructor just instantiates the controls declared in its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_product_attribute : BaseContentView
	{
		public cell_product_attribute ()
		{
			InitializeComponent ();
		}
	}
}
