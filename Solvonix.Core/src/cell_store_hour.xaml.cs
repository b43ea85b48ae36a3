/*
 * A XAML-compiled view whose content comes entirely from its markup file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_store_hour : BaseContentView
    {
        public cell_store_hour()
        {
            // Builds the markup's element tree; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
