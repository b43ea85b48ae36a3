/*
 * Code-behind for a XAML view based on BaseContentView, with its markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public  partial  class cell_store_location : BaseContentView
    {
        public cell_store_location()
        {
            // Named elements from the XAML stay null until this call builds them.
            InitializeComponent();
        }
    }
}
