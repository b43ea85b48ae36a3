/*
 * Code-behind for a BaseContentView subclass whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
  public partial class fragment_wag_services_legal : BaseContentView
  {
    public fragment_wag_services_legal()
    {
      InitializeComponent ();
    }
	}
}
