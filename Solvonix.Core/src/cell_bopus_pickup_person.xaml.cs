/*
 * Creating this view runs InitializeComponent, which builds its controls from the matching XAML
 * file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
  public partial class cell_bopus_pickup_person : BaseContentView
  {
    public cell_bopus_pickup_person()
    {
      InitializeComponent();
    }
  }
}
