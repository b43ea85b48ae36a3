/*
 * Code-behind for a XAML-defined view whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_pals_reward_header : BaseContentView
    {
        public cell_pals_reward_header()
        {
            // Loads the XAML-declared child elements; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
