/*
 * Code-behind for a XAML view; constructing it loads the paired markup into a BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
  public partial class cell_banner_image : BaseContentView
  {
    public cell_banner_image()
    {
      InitializeComponent();
    }
  }
}
