/*
 * Code-behind for a compiled-XAML content view whose constructor only builds the markup-defined
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_store_book_grooming : BaseContentView
    {
        public cell_store_book_grooming()
        {
            // Named elements from the XAML stay null until this call creates them.
            InitializeComponent();
        }
    }
}
