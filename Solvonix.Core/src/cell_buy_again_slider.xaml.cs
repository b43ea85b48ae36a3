/*
 * XAML-backed BaseContentView whose constructor only loads its markup layout through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
  public partial class cell_buy_again_slider : BaseContentView
  {
    public cell_buy_again_slider()
    {
      InitializeComponent();
    }
  }
}
