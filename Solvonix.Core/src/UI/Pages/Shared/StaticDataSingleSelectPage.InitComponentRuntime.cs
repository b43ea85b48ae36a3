/*
 * Loads the page's layout from XAML at runtime and stores three named elements in fields for the
 * page's code to use.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StaticDataSingleSelectPage : BaseAppPage<StaticDataSingleSelectPageViewModel>
    {
        /// <summary>
        /// Set only by __InitComponentRuntime; null until it runs.
        /// </summary>
        private BaseAppPage<StaticDataSingleSelectPageViewModel> StaticDataSingleContentPage;
        private Grid StaticDataList;
        private CollectionView StaticDataCollectionView;

        public StaticDataSingleSelectPage()
        {
            InitializeComponent();
        }
        private void __InitComponentRuntime()
        {
            // Must come first: the named elements exist only after the XAML is loaded into this
            // page.
            this.LoadFromXaml (typeof (StaticDataSingleSelectPage));
            StaticDataSingleContentPage = this.FindByName<BaseAppPage<StaticDataSingleSelectPageViewModel>> ("StaticDataSingleContentPage");
            StaticDataList = this.FindByName<Grid> ("StaticDataList");
            StaticDataCollectionView = this.FindByName<CollectionView> ("StaticDataCollectionView");
        }
    }
}
