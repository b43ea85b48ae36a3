/*
 * Handles page loads and link navigation for the main app web view on behalf of its view model.
 * Page start and finish toggle the busy overlay, and on finish some web types get a background
 * colour or localStorage entries injected. ShouldOverrideUrlLoading first checks each navigation
 * against payment and token return URLs, which are handled natively and cancelled. It then posts
 * tracking for booking and scheduling URLs and routes phone, mail, some store pages and login
 * natively. FoodCoach views hand every remaining navigation to HandleRightFoodFinderUrls, and
 * anything else falls through to default loading.
 */
using Android.Webkit;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Solvonix.Droid.Renderers.WebView
{
    public class SolvonixWebViewRendererClient : Android.Webkit.WebViewClient
    {
        /// <summary>
        /// Read once from the view in the constructor; a later replacement of ControlViewModel is
        /// not seen here.
        /// </summary>
        private readonly SolvonixWebPageViewModel _viewModel;

        public SolvonixWebViewRendererClient(SolvonixWebView solvonixWebView)
        {
            _viewModel = solvonixWebView.ControlViewModel;
        }

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            // Set for each page start and cleared again in OnPageFinished.
            _viewModel.IsTransparentBusy = true;
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            try
            {
                base.OnPageFinished(view, url);
                _viewModel.IsTransparentBusy = false;

                if (_viewModel.WebType == WebViewType.FoodCoach)
                {
                    view.EvaluateJavascript($"document.body.style.backgroundColor='#f8f8f8';", null);
                }

                if (_viewModel.WebType == WebViewType.Membership || _viewModel.WebType == WebViewType.ManageMembership)
                {
                    // Runs after every finished page of these types, so the entries are written
                    // again on each load.
                    foreach (var entry in _viewModel.LocalStorageDictionary)
                    {
                        // JsonConvert.ToString turns each key and value into a quoted, escaped
                        // JavaScript string literal; key theme with value dark gives
                        // localStorage.setItem("theme", "dark").
                        var script = $"localStorage.setItem({JsonConvert.ToString(entry.Key)}, {JsonConvert.ToString(entry.Value)})";
                        view.EvaluateJavascript(script, null);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            try
            {
                // The host is lowercased for the checks below; the URL keeps its case, so some
                // checks lowercase it again and others match it as it is.
                var targetHost = request.Url?.Host?.ToLower() ?? "";
                var targetUrl = request.Url?.ToString() ?? "";
                // Returning true cancels the navigation, so blank targets and any URL containing
                // "about:" are never loaded.
                if (targetUrl.IsBlank() || targetUrl.Contains("about:")) { return true; }

                Debug.WriteLine("targetHost: " + targetHost);
                Debug.WriteLine("targetUrl: " + targetUrl);

                // Sent with several grooming tracking events; the link name is the full target
                // URL.
                var additonalAnalyticsData = new Dictionary<string, string>
                {
                    { "Came From", "manage grooming WebView" },
                    { "Link Name", targetUrl }
                };

                // Klarna Success handling
                if (targetUrl.ToLower().Contains(UrlConstants.KlarnaSuccessUrl.ToLower()))
                {
                    // The payment checks compare a lowercased URL with the constant; each handles
                    // the return natively and returns true so the page is not loaded.
                    _viewModel.HandleKlarnaPaymentSuccess();
                    return true;
                }
                // Klarna Back Url handling
                else if (targetUrl.ToLower().Contains(UrlConstants.KlarnaBackUrl.ToLower()))
                {
                    _viewModel.HandleKlarnaCancelAsync();
                    return true;
                }
                // Klarna Failure Url Handling
                else if (targetUrl.ToLower().Contains(UrlConstants.KlarnaErrorUrl.ToLower()) || targetUrl.Contains(UrlConstants.KlarnaFailureUrl.ToLower()))
                {
                    _viewModel.HandleKlarnaError();
                    return true;
                }
                // ACI Token Success Url Handling
                else if (targetUrl.Contains(UrlConstants.AciTokenSuccess))
                {
                    // AciTokenSuccess is matched case-sensitively, unlike the checks above.
                    _viewModel?.CompleteAciTokenizationFlowAsync();
                    return true;
                }
                // In-Store Training Booked
                else if (targetUrl.ToLower().Contains("ordershippingbillingconfirmation") && targetHost.Contains("petstore.example"))
                {
                    // Tracking branches do not return, so these navigations go on to the routing
                    // checks below and, unless one of those matches, load normally.
                    if (_viewModel.WebType == WebViewType.InStoreTraining)
                    {
                        _viewModel.PostTracking("in-store-training-booked");
                    }
                }
                // Groom Manager Book Now
                else if (targetUrl.ToLower().Contains("/petcoservicesbookgrooming") && !targetUrl.ToLower().Contains("rebook_from_appointment"))
                {
                    // Book and rebook are told apart by rebook_from_appointment; a rebook posts
                    // two events.
                    _viewModel.PostTracking("manage-grooming-book", additonalAnalyticsData);
                }
                // Groom Manager Re Book Now
                else if (targetUrl.ToLower().Contains("/petcoservicesbookgrooming") && targetUrl.ToLower().Contains("rebook_from_appointment"))
                {
                    _viewModel.PostTracking("manage-grooming-rebook", additonalAnalyticsData);
                    _viewModel.PostTracking("grooming-rebook-appointment", additonalAnalyticsData);
                }
                // Groom Manager Rescheduling Appointment
                else if ((targetUrl.Contains("scheduling") && (targetUrl.Contains("available_days") || targetUrl.Contains("providers_for_store") || targetUrl.Contains("available_times"))))
                {
                    // Any scheduling URL with one of these three terms counts as a reschedule;
                    // since this is checked first, a cancel URL with one of those terms is tracked
                    // as a reschedule.
                    _viewModel.PostTracking("manage-grooming-reschedule", additonalAnalyticsData);
                }
                // Groom Manager Cancel Appointment
                else if (targetUrl.Contains("scheduling") && targetUrl.Contains("cancel"))
                {
                    _viewModel.PostTracking("manage-grooming-cancel-appointment", additonalAnalyticsData);
                }
                else if (targetUrl.Contains("/confirmation"))
                {
                    // Solvonix Vital Care Membership Offers Sign Up Success
                    if ((targetHost.Contains("petstore.example") || targetHost.Contains("membership")) && _viewModel.WebType == WebViewType.Membership)
                    {
                        _viewModel.PostTracking("membership-tracking");
                    }
                }

                if (targetUrl.StartsWith("tel:"))
                {
                    // The prefix is stripped and the rest is handed to the view model; "tel:123"
                    // calls with "123".
                    _viewModel.CallPhoneNumber(targetUrl.Replace("tel:", ""));
                    return true;
                }
                else if (targetUrl.StartsWith("mailto:"))
                {
                    _viewModel.SendEmail(targetUrl.Replace("mailto:", ""));
                    return true;
                }
                else if (targetUrl.Contains("petstore.example"))
                {
                    // Only these store pages are opened through the view model; other store URLs
                    // fall through.
                    if (targetUrl.Contains("privacy-policy") || targetUrl.Contains("terms-of-use") || targetUrl.Contains("logonform") || targetUrl.Contains("petcoinsuranceview"))
                    {
                        _viewModel.OpenUrlAsync(targetUrl);
                        return true;
                    }
                }

                // The block above matched only a lowercase "logonform"; this check lowercases the
                // URL, so a form such as "LogonForm" on the store host goes to the app login page.
                if (targetUrl.Contains("petstore.example") && targetUrl.ToLower().Contains("logonform"))
                {
                    _viewModel.NavigateUserToAppLoginPage();
                    return true;
                }

                // FoodCoach views cancel every navigation that reaches here, whether or not
                // HandleRightFoodFinderUrls acts on it.
                if (_viewModel.WebType == WebViewType.FoodCoach)
                {
                    HandleRightFoodFinderUrls(targetHost, targetUrl, view);
                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
            // Reached for URLs not handled above and after any exception, which is only logged.
            return base.ShouldOverrideUrlLoading(view, request);
        }

        private void HandleRightFoodFinderUrls(string targetHost, string targetUrl, Android.Webkit.WebView view)
        {
            // Only store-host URLs outside the food coach host are acted on; any other URL gets no
            // action here, and the caller still cancels it.
            if (targetHost.Contains("petstore.example") && !targetHost.Contains("foodcoach"))
            {
                // Copies the FoodCoach localStorage data through the SolvonixMobileApp bridge
                // before the page moves off the food coach host.
                view.EvaluateJavascript("SolvonixMobileApp.StoreFoodCoachData(window.localStorage.getItem('foodcoach_user_data_mobile'));", null);

                // Add-to-cart is checked first, so a URL with both "/addtocart" and
                // "/confirmation" only updates the cart.
                if (targetUrl.ToLower().Contains("/addtocart"))
                {
                    _viewModel?.UpdateCartAsync();
                }
                else if (targetUrl.Contains("/confirmation"))
                {
                    _viewModel?.PostTracking("foodcoach-tracking");
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                        view?.ScrollTo(0, 0);
                    });
                }
                else if (!string.IsNullOrWhiteSpace(targetUrl))
                {
                    // Any other non-blank URL is opened through the view model instead of in this
                    // web view.
                    _viewModel?.OpenFoodCoachRelatedUrlAsync(targetUrl);
                }
                return;
            }
        }
    }
}
