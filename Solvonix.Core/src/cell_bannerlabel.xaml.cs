/*
 * A BaseContentView subclass with no code of its own; its compiled XAML markup builds the content
 * when the constructor runs.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_navigating_banner : BaseContentView
    {
        public cell_navigating_banner()
        {
            // Builds the child elements defined in the XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
