/*
 * A content view built from its paired XAML markup, adding nothing beyond BaseContentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_medium_icon_detail_with_seperator : BaseContentView
    {
        /// <summary>
        /// Loads the paired XAML; skipping this call leaves the view without its content.
        /// </summary>
        public cell_medium_icon_detail_with_seperator() => InitializeComponent();
    }
}
