/*
 * Shows a URL in a modal web view whose title and parent view model type come from the navigation
 * parameter. Dismiss closes the modal relative to that stored parent type, so Init must run before
 * it. CallStore hands phone numbers to the platform dialer. The remaining web-view members return
 * fixed results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Solvonix.Core
{
    public class ModalWebViewViewModel : BaseViewModel<ModalWebViewParameter>, IWebViewViewModel
    {
        private Type _parentViewModelType;

        public string Url { get; set; }
        /// <summary>
        /// Always false, so the tab bar is hidden behind this modal.
        /// </summary>
        public bool IsTabBarShowing => false;

        public ModalWebViewViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices) { }

        protected override Task Init(ModalWebViewParameter parameter)
        {
            _parentViewModelType = parameter.ParentViewModelType;
            Url = parameter.Url;
            // Falls back to "Solvonix" when no title is given.
            ViewTitle = parameter.Title ?? "Solvonix";

            return Task.CompletedTask;
        }

        public Task Dismiss()
        {
            return CloseModal(_parentViewModelType);
        }

        public void CallStore(string phoneNumber)
        {
            // Returns without waiting for the dial request to finish.
            PlatformService.CallPhoneNumberAsync(phoneNumber, null);
        }

        //not needed
        public Task CloseGracefully()
        {
            return Task.CompletedTask;
        }

        //not needed
        public Dictionary<string, string> GetUserCookies()
        {
            return null;
        }

        //not needed
        public bool DoCustomNavigation(string targetUrl, string targetHost, Action scrollToTopDelegate, Action reloadDelegate)
        {
            return false;
        }
    }
}
