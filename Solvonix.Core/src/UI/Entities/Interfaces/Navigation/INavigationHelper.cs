/*
 * Declares the navigation contract for a Xamarin.Forms app, where screens are addressed by
 * view-model type rather than by page instance. Model and view pairs are registered first, then
 * pushed, shown modally, popped or set as the main page through methods generic over a
 * NavigatingViewModel. Read-only pages pair an ObservableObject with a plain Page and are reached
 * by passing the object instance itself. Bottom tabs are registered by name and index and can be
 * switched alone or together with a navigation.
 */
using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.PageModels;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Interfaces.Navigation
{
    public interface INavigationHelper
    {
        Page CurrentPage { get; set; }

        Task BroadcastToAllModels(string message);

        Task ClearData();

        /// <summary>
        /// The T2 constraint ties each view type to the model type it displays, so a mismatched
        /// pair fails to compile.
        /// </summary>
        void Register<T, T2>()
            where T : NavigatingViewModel
            where T2 : IBaseAppView<T>;

        void RegisterReadOnlyPage<T, T2>() where T : ObservableObject where T2 : Page;

        void SetMainPage<T>(Application app, bool useNavigationPage = true, object loadParameter = null,
            bool preload = false, object transferData = null) where T : NavigatingViewModel;

        // command parameter is the thing passed to the selected command of your new page
        Task NavigateAsync<T>(INavigation navigation, object commandParameter = null, bool isAnalyticsTracked = false,
            object loadParameter = null, bool preload = false) where T : NavigatingViewModel;

        Task NavigateModalAsync<T>(INavigation navigation, object commandParameter, bool useActualModal, object loadParameter=null, bool isAnimated = true)
            where T : NavigatingViewModel;

        Task NavigateToReadOnlyPageAsync<T>(INavigation navigation, T observableObject, bool isAnalyticsTracked = false,
            bool isModal = false) where T : ObservableObject;

        Task PopAsync<T>(INavigation navigation) where T : NavigatingViewModel;

        Task PopAsync(INavigation navigation, bool isModal = false);
        
        // commandParameter is whatever data you pass to the model your setting up.
        /// <param name="loadParameter">This parameter becomes the fields pagemodels respond to for OnLoadAsync</param>
        IBaseAppView<T> SetupModelAndGetView<T>(object commandParameter, object loadParameter = null, bool preload = false, bool isModal = false) where T : NavigatingViewModel;

        /// <summary>
        /// Sender and recipient are named only by type parameters, so the caller passes no model
        /// instance, just the data.
        /// </summary>
        void SendDataToModel<TSender, TRecipient>(object dataToSend) where TSender : NavigatingViewModel where TRecipient : NavigatingViewModel;
        Task PopToAsync<T>(INavigation navigation, bool useMainPageNavigation = false) where T : NavigatingViewModel;
        Task PopToRootAsync(INavigation navigation, bool useMainPageNavigation = false);
        /// <summary>
        /// Unlike most navigation methods here, it takes no INavigation argument, because the
        /// target is chosen by tab name.
        /// </summary>
        Task ChangeTabAndNavigateToAsync<T>(string tabName, object commandParameter = null, bool isModal = false, bool useActualModal = false) where T : NavigatingViewModel;
        Task ChangeTabAsync(string tabName);
        void RegisterBottomTab<T>(string tabName, int index) where T : NavigatingViewModel;
        Task InsertPageBeforeAndPopAsync<T>(INavigation navigation, object commandParameter = null) where T : NavigatingViewModel;
        Task<string> GetCurrentTabName();
    }
}
