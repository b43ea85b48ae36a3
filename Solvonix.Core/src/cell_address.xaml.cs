/*
 * A BaseContentView subclass whose compiled XAML layout is loaded on construction.
 */
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_address : BaseContentView
    {
        public cell_address()
        {
            // Builds the XAML-declared children, so named elements are unset until this call.
            InitializeComponent();
        }
    }
}
