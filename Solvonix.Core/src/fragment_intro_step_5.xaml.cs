/*
 * Code-behind for a compiled XAML view on BaseContentView; its constructor only loads the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_intro_step_5 : BaseContentView
    {
        public fragment_intro_step_5()
        {
            InitializeComponent();
        }
    }
}
