/*
 * A BaseContentView subclass whose whole layout comes from its compiled XAML, loaded by the
 * constructor.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_navigating_image : BaseContentView
    {
        public cell_navigating_image()
        {
            // Creates the XAML-declared children, so any code using them must run after this line.
            InitializeComponent();
        }
    }
}
