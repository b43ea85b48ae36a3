/*
 * A compiled XAML view exposes one bindable async command, BannerTappedCommand, so a page or
 * binding can supply the behaviour tied to the banner.
 */
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurbsideBannerInfoContentView : ContentView
    {
        /// <summary>
        /// No default value is given, so the command stays null until it is bound or set.
        /// </summary>
        public static readonly BindableProperty BannerTappedCommandProperty =
            BindableProperty.Create(nameof(BannerTappedCommand), typeof(IAsyncCommand), typeof(CurbsideBannerInfoContentView));

        public IAsyncCommand BannerTappedCommand
        {
            get
            {
                return (IAsyncCommand)GetValue(BannerTappedCommandProperty);
            }

            set
            {
                SetValue(BannerTappedCommandProperty, value);
            }
        }
        public CurbsideBannerInfoContentView()
        {
            // This builds the compiled XAML layout, so it must run before any elements declared
            // there are used.
            InitializeComponent();
        }
    }
}
