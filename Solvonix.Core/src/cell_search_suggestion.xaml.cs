/*
 * Code-behind for a XAML-compiled view whose constructor builds its element tree through
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_search_suggestion : BaseContentView
    {
        public cell_search_suggestion()
        {
            InitializeComponent();
        }
    }
}
