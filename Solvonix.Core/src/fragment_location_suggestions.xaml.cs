/*
 * Code-behind for a compiled XAML view on BaseContentView; constructing it only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_location_suggestions : BaseContentView
    {
        public fragment_location_suggestions()
        {
            InitializeComponent();
        }
    }
}
