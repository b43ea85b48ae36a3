/*
 * Defines a content view whose XAML markup is compiled at build time and loaded when it is
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class cell_pet_selector : BaseContentView
    {
        public cell_pet_selector()
        {
            InitializeComponent();
        }
    }
}
