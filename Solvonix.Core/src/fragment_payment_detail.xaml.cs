/*
 * Code-behind for a content view whose XAML layout is loaded when it is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlFilePath( "Pages/ContentViews/fragment_payment_detail.xaml" )]
	public partial class fragment_payment_detail : BaseContentView
	{
		public fragment_payment_detail()
		{
			this.InitializeComponent();
		}
	}
}
