/*
 * Code-behind for a XAML view whose constructor builds the markup-defined content.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
  public partial class cell_order_detail_card_info : BaseContentView
  {
    public cell_order_detail_card_info()
    {
      // Creates the XAML-declared elements, which are unavailable until this runs.
      InitializeComponent();
    }
  }
}
