/*
 * Xamarin.Forms view whose code only builds its XAML-compiled layout when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class fragment_spa_club_punch_card : BaseContentView
    {

        public fragment_spa_club_punch_card()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();

        }

    }
}
