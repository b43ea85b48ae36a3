/*
 * A content view compiled from XAML whose constructor only builds the layout declared in its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FFImageLoading;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_profile_summary : BaseContentView
    {
        #region Constructor

        public cell_profile_summary()
        {
            // Loads the compiled XAML and creates its named elements; without this call the view
            // stays empty.
            InitializeComponent();
        }

        #endregion Constructor
    }
}
