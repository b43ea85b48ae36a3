/*
 * Builds this page's visual tree from its XAML markup, which the XamlCompilation attribute
 * compiles at build time.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiSelectCheckboxListPage
    {
        public MultiSelectCheckboxListPage()
        {
            // Named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
