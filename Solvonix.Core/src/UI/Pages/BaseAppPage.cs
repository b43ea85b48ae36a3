/*
 * Base page that resolves its view model from the DryIoc container on first use and reuses it. On
 * the first OnAppearing it gives the model this page's Navigation and passes the model to the
 * TemplatedContentView held in Content. Each appearance then records this page as the navigation
 * helper's CurrentPage and runs AppearingCommand. OnDisappearing clears the model's RefreshCommand
 * and runs DisappearingCommand, and DisposePage forwards to the overridable PageCleanUp.
 */
using System;
using System.Windows.Input;
using DryIoc;
using Solvonix.Core.Initializers;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Entities.Interfaces;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.PageModels;
using Xamarin.Forms;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace Solvonix.Core.UI.Pages
{
    public abstract class BaseAppPage<T> : ContentPage, IBaseAppView<T> where T : NavigatingViewModel
    {
        /// <summary>
        /// Set in the constructor and cleared after the first successful setup, so the model and
        /// template wiring run once per page instance.
        /// </summary>
        private bool _isFirstTimeConstructed;
        private T _model;

        protected BaseAppPage()
        {
            _isFirstTimeConstructed = true;
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);
            BackgroundColor = (Color)Application.Current.Resources["SolvonixWhite"];
        }

        public virtual T Model => GetModel();

        public ICommand AppearingCommand { get; set; }

        public ICommand DisappearingCommand { get; set; }

        object IBaseAppView.Model => Model;

        public void DisposePage()
        {
            PageCleanUp();
        }

        private T GetModel()
        {
            // The cached instance is returned after the first resolve, so the page keeps one model
            // whatever lifetime the container registers for T.
            if (_model != null) return _model;

            _model = CoreInitializer.Container.Resolve<T>();
            return _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_isFirstTimeConstructed)
            {
                Model.Navigation = Navigation;
                InitializeTemplate();
                // Cleared only after InitializeTemplate returns; if Content is not a
                // TemplatedContentView the exception skips this line, and setup is tried again on
                // the next appearance.
                _isFirstTimeConstructed = false;
            }

            var navigationHelper = CoreInitializer.Container.Resolve<INavigationHelper>();
            // Set on every appearance, not just the first, so the helper points at whichever page
            // appeared most recently.
            navigationHelper.CurrentPage = this;

            AppearingCommand?.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Model.RefreshCommand = null;
            DisappearingCommand?.Execute(null);
        }

        private void InitializeTemplate()
        {
            if (Content is not TemplatedContentView templateView)
                throw new Exception("Content must be a TemplatedContentView!");
            templateView.SetModel(Model);
        }

        protected virtual void PageCleanUp()
        {
        }
    }
}
