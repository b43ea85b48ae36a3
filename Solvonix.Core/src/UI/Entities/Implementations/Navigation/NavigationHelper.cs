/*
 * Maps view-model types to page types, builds a new page on each navigation and caches one
 * view-model per type in _createdModels for reuse. Types must be registered before GetModel or any
 * navigation to them, and models are resolved lazily from the DI container. SetupModelAndGetView
 * is the step shared by every push: it primes the cached model with transfer data, busy and modal
 * flags and analytics page names, and it hooks Load and Unload to the page's appearing and
 * disappearing commands. The push and pop methods work on a Xamarin.Forms INavigation and keep
 * CurrentPage in step. Setting MainTabPageViewModel as the main page stores the navigation and tab
 * model that the tab-switching methods depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DryIoc;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels;
using Solvonix.Core.UI.Entities.PageModels.MainTabs;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Application = Xamarin.Forms.Application;
using NavigationPage = Xamarin.Forms.NavigationPage;
using Page = Xamarin.Forms.Page;

namespace Solvonix.Core.UI.Entities.Implementations.Navigation
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    public class NavigationHelper : INavigationHelper
    {
        /// <summary>
        /// Holds at most one instance per view-model type. It is reused on every navigation to that
        /// type and is the target of broadcasts and ClearData.
        /// </summary>
        private readonly List<NavigatingViewModel> _createdModels;
        /// <summary>
        /// Only these types may be resolved by CreateAndAddModel.
        /// </summary>
        private readonly List<Type> _modelRegistrations;
        /// <summary>
        /// Maps a model type to a page type. It also holds read-only ObservableObject
        /// registrations, so both kinds share one key space.
        /// </summary>
        private readonly Dictionary<Type, Type> _pageRegistrations;
        /// <summary>
        /// Set only when MainTabPageViewModel becomes the main page. It is the fallback when a null
        /// navigation is passed.
        /// </summary>
        private INavigation _mainPageNavigation;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Keyed by tab name. A name's first registration wins.
        /// </summary>
        private readonly List<BottomTabMetaData> _bottomTabs;
        private MainTabPageViewModel _mainTabPageViewModelRef;

        public NavigationHelper(IAnalyticsService analyticsService)
        {
            _createdModels = new List<NavigatingViewModel>();
            _modelRegistrations = new List<Type>();
            _pageRegistrations = new Dictionary<Type, Type>();
            _bottomTabs = new List<BottomTabMetaData>();
            _analyticsService = analyticsService;
        }

        /// <summary>
        /// Gives the PreviousPageName for the next setup, and every push and pop updates it.
        /// </summary>
        public Page CurrentPage { get;  set; }

        public async Task BroadcastToAllModels(string message)
        {
            try
            {
                // A snapshot is iterated, so a handler that creates a model through GetModel does
                // not break enumeration of the live list. The first exception ends the loop for
                // the remaining models.
                var createdModels = _createdModels.ToList();
                foreach (var model in createdModels)
                    await model.ReceiveBroadcast(message);
            }
            catch (Exception e)
            {
                // do nothing
            }
        }

        public async Task ClearData()
        {
            try
            {
                // Models stay cached and only their data is cleared. An exception is logged, and
                // the models after it are skipped.
                foreach (var model in _createdModels)
                    await model.ClearData();
            }
            catch (Exception e)
            {
                _analyticsService.LogException(e);
            }

            // Cleared so the next setup records an empty previous page name.
            CurrentPage = null;
        }

        public void SendDataToModel<TSender, TRecipient>(object dataToSend)
            where TSender : NavigatingViewModel
            where TRecipient : NavigatingViewModel
        {
            // GetModel creates the recipient if it is registered but not yet created, so data can
            // reach a model before its page is ever shown.
            var recipientModel = GetModel<TRecipient>();
            recipientModel?.ReceiveData<TSender>(dataToSend);
        }

        public void SetMainPage<T>(Application app, bool useNavigationPage = true, object loadParameter = null,
            bool preload = false, object transferData = null) where T : NavigatingViewModel
        {
            // transferData becomes the model's TransferredData.
            var viewForModel = SetupModelAndGetView<T>(transferData, loadParameter, preload)as Page;

            if (viewForModel == null)
                throw new ArgumentException("The passed-in Model must relate to a page in order to set it as main page!");

            var navPage = new NavigationPage(viewForModel);

            // ExtendedSplashScreenPage is in no folder of this version, so it is matched by name.
            if (viewForModel.GetType().Name == "ExtendedSplashScreenPage")
            {
                navPage.BarBackgroundColor = ((Color)Application.Current.Resources["SolvonixPageBackground"]);
            }

            navPage.PopRequested += NavPage_PopRequested;
            // Only the main tab model records the main navigation and the tab reference that
            // ChangeTabAsync and GetCurrentTabName need.
            if (typeof(T) == typeof(MainTabPageViewModel))
            {
                _mainPageNavigation = viewForModel.Navigation;
                _mainTabPageViewModelRef = GetModel<T>() as MainTabPageViewModel;
            }

            app.MainPage = navPage;
            // CurrentPage here is the NavigationPage wrapper, not the inner page.
            CurrentPage = app.MainPage;
        }

        private void NavPage_PopRequested(object sender, NavigationRequestedEventArgs e)
        {
        }

        public IBaseAppView<T> SetupModelAndGetView<T>
        (
            object commandParameter,
            object loadParameter = null,
            bool preload = false,
            bool isModal = false
        ) where T : NavigatingViewModel
        {
            // Returns the cached instance, so state from an earlier visit is overwritten here.
            var model = GetModel<T>();
            model.TransferredData = commandParameter;
            model.IsBusy = true;
            model.IsModal = isModal;
            // Read before any caller replaces CurrentPage, so it names the page being left.
            model.PreviousPageName =  GetAnalyticsPageName(CurrentPage);

            var modelType = typeof(T);
            // This check runs after GetModel, so the model may already be created and cached even
            // when it throws.
            if (!_pageRegistrations.ContainsKey(modelType))
                throw new ArgumentException($"No page registered for the type ${modelType}.");
            if (!model.Load.IsAssigned())
                throw new ArgumentException($"Load is not assigned for type ${modelType}.");
            // With preload, Load runs now with loadParameter. Otherwise it is assigned as the
            // page's AppearingCommand below and runs when the page appears.
            if (preload)
                if (((ICommand)model.Load).CanExecute(loadParameter))
                    ((ICommand)model.Load).Execute(loadParameter);

            var pageForModel = GetPageForModel<T>();
            // Takes its name from the page type, for example "ProfilePage" becomes "Profile".
            model.CurrentPageName = GetAnalyticsPageName(pageForModel as Page);
            if (!preload)
                pageForModel.AppearingCommand = model.Load;
            if (model.Unload.IsAssigned())
                pageForModel.DisappearingCommand = model.Unload;

            return pageForModel;
        }

        public async Task NavigateAsync<T>(INavigation navigation, object commandParameter = null,
            bool isAnalyticsTracked = false, object loadParameter = null, bool preload = false)
            where T : NavigatingViewModel
        {
            var viewForModel = SetupModelAndGetView<T>(commandParameter, loadParameter, preload);

            if (!(viewForModel is Page page))
                throw new ArgumentException("The passed-in Model must relate to a page in order to navigate to it!");
            
            // Set before the push, so CurrentPage already points at the new page while it loads.
            CurrentPage = page;
            
            // A null navigation falls back to the main tab navigation.
            if (navigation == null)
                navigation = _mainPageNavigation;

            await navigation.PushAsync(page);
        }
        
        public async Task InsertPageBeforeAndPopAsync<T>(INavigation navigation, object commandParameter = null) where T : NavigatingViewModel
        {
            try 
            {
                var viewForModel = SetupModelAndGetView<T>(commandParameter);

                if (!(viewForModel is Page page))
                    throw new ArgumentException("The passed-in Model must relate to a page in order to navigate to it!");

                // Places the new page under the current top page and then pops the top, so the new
                // page replaces it without leaving a back entry. Any exception is caught and
                // discarded.
                navigation.InsertPageBefore(page, navigation.NavigationStack.LastOrDefault());
                
                await PopAsync(navigation,false);
        
                }
            catch (Exception e)
            {
                            
            }
                
        }
             

        public async Task NavigateModalAsync<T>(INavigation navigation, object commandParameter, bool useActualModal,
            object loadParameter = null, bool isAnimated = true) where T : NavigatingViewModel
        {
            try
            {
                // useActualModal is passed as isModal, so the model's IsModal is true only for a
                // real modal.
                var viewForModel = SetupModelAndGetView<T>(commandParameter, loadParameter, false, useActualModal);


                if (!(viewForModel is Page page))
                    throw new ArgumentException("The passed-in Model must relate to a page in order to navigate to it!");

                if (useActualModal)
                {
                    // A real modal gets its own NavigationPage, so it has a bar and a stack of its
                    // own, and on iOS it is shown as a form sheet.
                    var navPage = new NavigationPage(page);
                    navPage.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetModalPresentationStyle(UIModalPresentationStyle.FormSheet);

                    if (navigation == null)
                        navigation = _mainPageNavigation;
                    await navigation.PushModalAsync(navPage, isAnimated);
                    
                }
                else
                {
                    // A pseudo-modal is always pushed on the main navigation and ignores the
                    // navigation argument.
                    await _mainPageNavigation.PushAsync(page,isAnimated);
                }
            
                CurrentPage = page;
                await Task.CompletedTask;
            }
            catch (Exception e)
            {
            }
        }
        
        public async Task NavigateToReadOnlyPageAsync<T>(INavigation navigation, T observableObject, bool isAnalyticsTracked = false, bool isModal = false)  where T : ObservableObject
        {
            // No view-model is created here. The page's binding context is the object passed in,
            // and the page type needs a parameterless constructor.
            if (!_pageRegistrations.ContainsKey(typeof(T)))
                throw new ArgumentException("Cannot navigate to an unregistered page!");

            var pageType = _pageRegistrations[typeof(T)];

            var page = (Page) Activator.CreateInstance(pageType);
            page.BindingContext = observableObject;
            CurrentPage = page;
            if (isModal)
            {
                await navigation.PushModalAsync(page);
            }
            else 
            {
                await navigation.PushAsync(page);
            }
        }

        public async Task PopAsync<T>(INavigation navigation) where T : NavigatingViewModel
        {
            // Always pops the non-modal stack.
            await PopAsync(navigation);
        }

        public async Task PopAsync(INavigation navigation,bool isModal = false)
        {
            if (isModal)
            {
                await navigation.PopModalAsync();
            }
            else
            {
                await navigation.PopAsync();
            }

            // The new top of the non-modal stack becomes CurrentPage, even after a modal pop.
            CurrentPage = navigation.NavigationStack.LastOrDefault();
        }

        public async Task PopToAsync<T>(INavigation navigation, bool useMainPageNavigation = false) where T : NavigatingViewModel
        {
            if (useMainPageNavigation)
            {
                navigation = _mainPageNavigation;
            }

            // Searches from the bottom, so the lowest matching page is the target.
            var pageToPopTo = navigation.NavigationStack.FirstOrDefault(i => i is IBaseAppView<T>);

            if (pageToPopTo != null)
            {
                var indexOfPageToBePoppedTo = navigation.NavigationStack.IndexOf(pageToPopTo);
                // For example, with stack [A,B,C,D] and target B at index 1: on the main
                // navigation the loop pops twice, once at count 4 and once at count 3. Otherwise
                // it removes C, at i=2, and then pops D with animation.
                await RemovePagesAndPopOut(navigation, indexOfPageToBePoppedTo, useMainPageNavigation, true);
            }
            else
            {
                // When no page matches, the stack goes back to its root.
                await navigation.PopToRootAsync();
            }

            CurrentPage = navigation.NavigationStack.LastOrDefault();
        }

        public async Task PopToRootAsync(INavigation navigation, bool useMainPageNavigation = false)
        {
            if (useMainPageNavigation)
            {
                navigation = _mainPageNavigation;
            }
            
            await navigation.PopToRootAsync();

            CurrentPage = navigation.NavigationStack.LastOrDefault();
        }

        public async Task ChangeTabAndNavigateToAsync<T>(string tabName, object commandParameter = null,
            bool isModal = false, bool useActualModal = false)
            where T : NavigatingViewModel
        {
            var bottomTab = _bottomTabs.FirstOrDefault(i => i.TabName == tabName);

            // Does nothing for an unknown tab or before the main tab page is set.
            if (bottomTab is null || _mainTabPageViewModelRef is null)
                return;

            if (bottomTab.Model is null)
                await _mainTabPageViewModelRef.UpdateDefaultPosition.ExecuteAsync(bottomTab.TabIndex);

            // May be null, in which case NavigateAsync falls back to the main navigation.
            var navigation = bottomTab.Model?.Navigation;
            if (navigation is not null && (navigation.NavigationStack.Any() || navigation.ModalStack.Any()))
            {
                // Awaited, so the push below starts only after the pop to root has finished.
                await PopToRootAsync(bottomTab.Model.Navigation);
                
                // The tab is selected again after its stack has been reset.
                await _mainTabPageViewModelRef.UpdateDefaultPosition.ExecuteAsync(bottomTab.TabIndex);
            }

            if (isModal)
            {
                await this.NavigateModalAsync<T>(navigation, commandParameter, useActualModal, null, true);
            }
            else
            {
                await this.NavigateAsync<T>(navigation, commandParameter);
            }
        }

        public async Task ChangeTabAsync(string tabName)
        {
            var bottomTab = _bottomTabs.FirstOrDefault(i => i.TabName == tabName);

            if (bottomTab is null || _mainTabPageViewModelRef is null)
                return;
            
            var navigation = bottomTab.Model.Navigation;

            if (navigation?.NavigationStack.Any() == true || navigation?.ModalStack.Any() == true)
            { 
                // This call is not awaited, so selecting the tab below can start before the pop
                // finishes.
                PopToRootAsync(bottomTab.Model.Navigation); 
            }
            
            await _mainTabPageViewModelRef.UpdateDefaultPosition.ExecuteAsync(bottomTab.TabIndex);
        }
        
        public void Register<T, T2>()
            where T : NavigatingViewModel
            where T2 : IBaseAppView<T>
        {
            var modelType = typeof(T);
            var pageType = typeof(T2);

            // Registering again replaces the page type for the model.
            if (_pageRegistrations.ContainsKey(modelType))
                _pageRegistrations[modelType] = pageType;
            else
                _pageRegistrations.Add(modelType, pageType);

            // Each model type is added once.
            if (_modelRegistrations.All(i => i != modelType))
                _modelRegistrations.Add(modelType);
        }

        public void RegisterBottomTab<T>(string tabName,int index) where T : NavigatingViewModel
        {
            // A repeated tab name is ignored.
            if (_bottomTabs.Any(i => i.TabName == tabName))
                return;

            // First throws unless a model of type T is already created, so GetModel<T> or
            // SetMainPage must come first.
            var model = _createdModels.First(m => m is T);
            _bottomTabs.Add(new BottomTabMetaData()
            {
                TabName = tabName,
                TabIndex = index,
                Model = model
            });
        }

        public void RegisterReadOnlyPage<T, T2>() where T : ObservableObject where T2 : Page
        {
            var modelType = typeof(T);
            var pageType = typeof(T2);

            if (_pageRegistrations.ContainsKey(modelType))
                _pageRegistrations[modelType] = pageType;
            else
                _pageRegistrations.Add(modelType, pageType);
        }

        public Task<string> GetCurrentTabName()
        {
            // "Unknown" is used when no main tab page exists yet.
            var currentName = "Unknown";
            if (_mainTabPageViewModelRef != null)
                currentName = _mainTabPageViewModelRef.TabPageNames[_mainTabPageViewModelRef.DefaultPosition];

            // Strips the first "Page", so "HomePage" becomes "Home" and "Unknown" stays unchanged.
            var indexOfPage = currentName.IndexOf("Page", StringComparison.Ordinal);
            var modifiedName = indexOfPage < 0 ? currentName : currentName.Remove(indexOfPage, "Page".Length);

            return Task.FromResult(modifiedName);
        }
        
        public T GetModel<T>() where T : NavigatingViewModel
        {
            // The model is created lazily the first time its type is requested.
            if (!_createdModels.Any() || _createdModels.All(m => !(m is T)))
                CreateAndAddModel<T>();
            // If creation failed, its exception was only written to the console, and First throws
            // here.
            return (T) _createdModels.First(m => m is T);
        }

        private void CreateAndAddModel<T>() where T : NavigatingViewModel
        {
            var modelType = typeof(T);
            if (_modelRegistrations.All(i => i != modelType))
                throw new ArgumentException($"Cannot create a model of unregistered type {modelType}");
            
            try
            {
                // T must also be registered in the static DryIoc container.
                var model = Solvonix.Core.Initializers.CoreInitializer.Container.Resolve<T>();

                model.ShowErrorScreen = false;
            
                _createdModels.Add(model);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private IBaseAppView<T> GetPageForModel<T>() where T : NavigatingViewModel
        {
            var pageType = _pageRegistrations[typeof(T)];
            // Creates a new page instance on every call, and the type needs a public parameterless
            // constructor.
            var pageForModel = (IBaseAppView<T>) Activator.CreateInstance(pageType);

            return pageForModel;
        }

        private async Task RemovePagesAndPopOut(INavigation navigation, int indexOfPageToBePoppedTo,
            bool useMainPageNavigation, bool isAnimated)
        {
            // On the main navigation each extra page is popped with animation. Elsewhere the pages
            // between target and top are removed silently and a single pop follows.
            if (useMainPageNavigation)
            {
                for (int i = navigation.NavigationStack.Count; i > 1 + indexOfPageToBePoppedTo; i--)
                {
                    await navigation.PopAsync(isAnimated);
                }
            }
            else
            {
                for (int i = navigation.NavigationStack.Count - 2; i > indexOfPageToBePoppedTo; i--)
                {
                    navigation.RemovePage(navigation.NavigationStack[i]);
                }

                await navigation.PopAsync(isAnimated);
            }
        }

        private string GetAnalyticsPageName(Page page)
        {
            // A null page gives an empty name.
            var name = page?.GetType().Name ?? string.Empty;

            if (name.IsBlank())
                return string.Empty;

            // Strips the first "Page", for example "SettingsPage" becomes "Settings".
            var indexOfPage = name.IndexOf("Page", StringComparison.Ordinal);
            var modifiedName = name.Remove(indexOfPage, "Page".Length);

            return modifiedName;
        }
    }
}
