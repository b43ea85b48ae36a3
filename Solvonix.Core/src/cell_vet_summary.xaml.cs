/*
 * Code-behind for a Xamarin.Forms view whose layout comes from compiled XAML.
 */
namespace Solvonix.Core
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_vet_summary : BaseContentView
    {
        public cell_vet_summary()
        {
            // Builds the XAML-declared elements; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
