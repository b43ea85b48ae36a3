/*
 * Shows the terms and conditions view model modally in an injected WebView. The view model's Url
 * is bound to the fragment's Url property, whose setter loads that address into the WebView. A
 * custom client blocks navigation from inside the loaded page.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class TermsAndConditionsFragment : BaseFragment<TermsAndConditionsViewModel>
    {
        [InjectView(Resource.Id.TermsAndConditionsWebView)]
        public WebView WebView { get; set; }

        protected override int FragmentId => Resource.Layout.TermsAndConditionsView;

        public string Url
        {
            // Reads whatever address the WebView has now, not the last value set.
            get => WebView.Url;
            set => WebView.LoadUrl(value);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The client is set before the binding is applied, so it is already in place when the
            // bound Url loads.
            WebView.SetWebViewClient(new UrlWebViewClient());
            var bindingSet = this.CreateBinding(this);
            bindingSet.For(p => p.Url).To<TermsAndConditionsViewModel>(vm => vm.Url).Apply();
            return view;
        }

        class UrlWebViewClient : WebViewClient
        {
            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                // Returning true tells the WebView not to load the request, so links tapped inside
                // the page do nothing. Loads started by LoadUrl do not pass through this method.
                return true;
            }
        }
    }
}
