/*
 * Code-behind for a page bound to InboxMessageDetailXFViewModel, shown inside a navigation page
 * with its XAML compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [MvxContentPagePresentation( WrapInNavigationPage = true )]
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class InboxMessageDetailXFView : MvxContentPage<InboxMessageDetailXFViewModel>
    {
        public InboxMessageDetailXFView()
        {
            // Loads the compiled XAML layout.
            InitializeComponent();
        }
    }
}
