/*
 * Code-behind for a compiled XAML view whose constructor only builds its markup-declared layout.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_repeat_item_info : BaseContentView
	{
		public cell_repeat_item_info()
		{
			// Without this call, the elements declared in the XAML are never created.
			InitializeComponent();
		}
	}
}
