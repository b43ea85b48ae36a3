/*
 * Code-behind for a XAML-compiled view whose constructor only builds the content declared in its
 * markup.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class fragment_asset_viewer : BaseContentView
	{
		public fragment_asset_viewer ()
		{
			// Without this call the controls declared in the paired XAML are never created.
			InitializeComponent ();
		}
	}
}
