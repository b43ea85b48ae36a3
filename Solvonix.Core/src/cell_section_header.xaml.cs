/*
 * XAML-compiled view. The constructor must call InitializeComponent to load its markup-defined
 * content.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_section_header : BaseContentView
    {
        public cell_section_header()
        {
            InitializeComponent();
        }
    }
}
