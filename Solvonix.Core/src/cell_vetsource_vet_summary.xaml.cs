/*
 * Creates a XAML-defined view and loads its declared layout on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_vetsource_vet_summary : BaseContentView
    {
        public cell_vetsource_vet_summary()
        {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
