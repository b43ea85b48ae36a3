/*
 * Hosts Xamarin.Forms pages inside an Android MvvmCross activity by turning each page into a
 * support fragment and placing it in a fragment container. ReplaceFragment builds a page of a
 * given type, passes the old view model's "Parameter" property on as a JSON "parameter" value,
 * loads a new view model and replaces the container's fragment. ReplaceNewFragment first pushes an
 * XFFragment onto the back stack and then adds the page's fragment over it, while RecycleFragment
 * rebuilds a page around an existing view model. In all three, Application.Current.MainPage is set
 * before the fragment is created and the page's Parent is cleared afterward; any failure is logged
 * and falls back to LoadErrorPage.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AndroidX.Fragment.App;
using Migration.Core.Presenters;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Solvonix.Droid
{
    public class XFReplaceFragment
    {
        public MvxViewModel ReplaceFragment(Type xfType, BaseViewModel mvxViewModelOrig,
            BaseMvxActivity baseMvxActivity)
        {
            // Starts as the original view model, so a failure before the new one loads still
            // returns and logs the original.
            IMvxViewModel mvxViewModel = mvxViewModelOrig;
            try
            {
                var request = new MvxViewModelRequest();
                request.ViewModelType = xfType;
                // Reflection on the runtime type; if there is no public "Parameter" property, or
                // its value is null, the request carries no parameter values.
                var propertyInfo = mvxViewModelOrig.GetType().GetProperty("Parameter");
                if (propertyInfo != null)
                {
                    var value = propertyInfo.GetValue(mvxViewModelOrig, null);
                    if (value != null)
                    {
                        // Any exception from resolving the converter or serializing the value goes
                        // to the catch block, which shows the error page.
                        var propertyValue = Mvx.IoCProvider.Resolve<IMvxJsonConverter>().SerializeObject(value);
                        var keyValuePares = new Dictionary<string, string>
                        {
                            { "parameter", propertyValue }
                        };
                        request.ParameterValues = keyValuePares;
                    }
                }

                var mvxPage = Migration.Core.Presenters.MvxPresenterHelpers.CreatePage(request);
                // From here on the returned view model is a new instance of the requested type,
                // not mvxViewModelOrig.
                mvxViewModel = Migration.Core.Presenters.MvxPresenterHelpers.LoadViewModel(request);
                mvxPage.BindingContext = mvxViewModel;
                Application.Current.MainPage = mvxPage;
                var mvxFragment = mvxPage.CreateSupportFragment(baseMvxActivity);

                // An empty page title falls back to the original view model's ViewTitle, e.g. a
                // page with Title "" uses ViewTitle.
                baseMvxActivity.SetTitle(string.IsNullOrEmpty(mvxPage.Title)
                    ? mvxViewModelOrig.ViewTitle
                    : mvxPage.Title);
                var xfFragmentTag = mvxPage + "-" + baseMvxActivity.Title;

                // Replace removes whatever fragment is in the container, and nothing is added to
                // the back stack.
                baseMvxActivity.SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragmentContainer, mvxFragment,
                        mvxPage + "-" + baseMvxActivity.Title)
                    .Commit();


                mvxPage.Parent = null;
            }
            catch (Exception ex)
            {
                // TryResolve and the null-conditional call let logging be skipped, without
                // throwing, when no logger is registered.
                if (Mvx.IoCProvider != null)
                {
                    _ = Mvx.IoCProvider.TryResolve<ILogger>(out var logger);

                    var extras = new Dictionary<string, string>
                    {
                        { "file_name", "XFReplaceFragment" },
                        { "method_name", "ReplaceFragment" },
                        { "ExceptionMessage", ex.Message },
                        { "ViewModel", mvxViewModel?.GetType()?.ToString() }
                    };
                    logger?.Error(ex, extras);
                }

                // The error page replaces the container, but the method still returns normally.
                LoadErrorPage(mvxViewModelOrig.ToString());
            }

            return (MvxViewModel)mvxViewModel;
        }

        public MvxViewModel ReplaceNewFragment(MvxViewModelRequest request,
            FragmentManager fragmentManager)
        {
            // The request must be an MvxViewModelInstanceRequest; this cast runs outside the try,
            // so any other request type throws to the caller.
            IMvxViewModel mvxViewModel = ((MvxViewModelInstanceRequest)request).ViewModelInstance;
            try
            {
                // The property is looked up on the request's ViewModelType, while its value is
                // read from the instance.
                var propertyInfo = request.ViewModelType.GetProperty("Parameter");
                if (propertyInfo != null)
                {
                    // A null instance skips the parameter step rather than throwing.
                    var value = mvxViewModel != null ? propertyInfo.GetValue(mvxViewModel, null) : null;
                    if (value != null)
                    {
                        var propertyValue = Mvx.IoCProvider.Resolve<IMvxJsonConverter>().SerializeObject(value);
                        var keyValuePares = new Dictionary<string, string>
                        {
                            { "parameter", propertyValue }
                        };
                        request.ParameterValues = keyValuePares;
                    }
                }

                // Unlike ReplaceFragment, no new view model is loaded; the page is bound to the
                // instance carried by the request.
                var mvxPage = Migration.Core.Presenters.MvxPresenterHelpers.Create_MvxPage(request);
                mvxPage.ViewModel = mvxViewModel;

                // A current activity that is not a BaseMvxActivity fails the cast and ends in the
                // catch block.
                var baseMvxActivity = (BaseMvxActivity)Xamarin.Essentials.Platform.CurrentActivity;
                baseMvxActivity.SetTitle(string.IsNullOrEmpty(mvxPage.Title)
                    ? ((BaseViewModel)mvxViewModel).ViewTitle
                    : mvxPage.Title);

                // The XFFragment goes into its own container and onto the back stack under
                // "XFFragment"; ExecutePendingTransactions completes that transaction before the
                // page fragment is added.
                var baseFragment = new XFFragment();
                fragmentManager.BeginTransaction()
                    .SetReorderingAllowed(true)
                    .Replace(Resource.Id.xfFragmentContainer, baseFragment, "XFFragment")
                    .AddToBackStack("XFFragment")
                    .Commit();
                fragmentManager.ExecutePendingTransactions();
                Application.Current.MainPage = mvxPage;
                var mvxFragment = mvxPage.CreateSupportFragment(baseMvxActivity);
                // Add, not Replace, so fragments already in fragmentContainer stay; this
                // transaction is not on the back stack.
                fragmentManager.BeginTransaction()
                    .Add(Resource.Id.fragmentContainer, mvxFragment,
                        mvxPage + "-" + baseMvxActivity.Title)
                    .Commit();
                mvxPage.Parent = null;
                // The placeholder fragment receives the view model only after both transactions
                // have been committed.
                baseFragment.XFViewModel = (MvxViewModel)mvxViewModel;
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    _ = Mvx.IoCProvider.TryResolve<ILogger>(out var logger);

                    var extras = new Dictionary<string, string>
                    {
                        { "file_name", "XFReplaceFragment" },
                        { "method_name", "ReplaceNewFragment" },
                        { "ExceptionMessage", ex.Message },
                        { "ViewModel", mvxViewModel?.GetType()?.ToString() }
                    };
                    logger?.Error(ex, extras);
                }

                // The view model may be null here, so the null-conditional call avoids a second
                // exception.
                LoadErrorPage(mvxViewModel?.ToString());
            }

            return (MvxViewModel)mvxViewModel;
        }

        public MvxViewModel RecycleFragment(BaseViewModel mvxViewModelOrig,
            BaseMvxActivity baseMvxActivity)
        {
            // No new view model is created; the existing one is rebound to a fresh page.
            IMvxViewModel mvxViewModel = mvxViewModelOrig;
            try
            {
                var request = new MvxViewModelRequest();
                // The page type is chosen from the view model's own runtime type.
                request.ViewModelType = mvxViewModelOrig.GetType();
                var mvxPage = Migration.Core.Presenters.MvxPresenterHelpers.Create_MvxPage(request);
                mvxPage.ViewModel = mvxViewModel;
                Application.Current.MainPage = mvxPage;
                var mvxFragment = mvxPage.CreateSupportFragment(baseMvxActivity);

                baseMvxActivity.SetTitle(string.IsNullOrEmpty(mvxPage.Title)
                    ? mvxViewModelOrig.ViewTitle
                    : mvxPage.Title);

                baseMvxActivity.SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragmentContainer, mvxFragment,
                        mvxPage + "-" + baseMvxActivity.Title)
                    .Commit();

                mvxPage.Parent = null;
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    _ = Mvx.IoCProvider.TryResolve<ILogger>(out var logger);

                    var extras = new Dictionary<string, string>
                    {
                        { "file_name", "XFReplaceFragment" },
                        { "method_name", "RecycleFragment" },
                        { "ExceptionMessage", ex.Message },
                        { "ViewModel", mvxViewModel?.GetType()?.ToString() }
                    };
                    logger?.Error(ex, extras);
                }

                LoadErrorPage(mvxViewModelOrig.ToString());
            }

            return (MvxViewModel)mvxViewModel;
        }


        /// <summary>
        /// Shows an XFLoadErrorFragment in the main container, tagged with the fragment's text and
        /// the given name; its own failures are logged with "none" and swallowed, so callers never
        /// see them.
        /// </summary>
        private void LoadErrorPage(string ViewModelName)
        {
            try
            {
                var xfFragment = new XFLoadErrorFragment() as BaseFragment;
                var baseMvxActivity = (BaseMvxActivity)Xamarin.Essentials.Platform.CurrentActivity;
                baseMvxActivity.SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragmentContainer, xfFragment,
                        xfFragment + "-" + ViewModelName)
                    .Commit();
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    _ = Mvx.IoCProvider.TryResolve<ILogger>(out var logger);

                    var extras = new Dictionary<string, string>
                    {
                        { "file_name", "XFReplaceFragment" },
                        { "method_name", "LoadErrorPage" },
                        { "ExceptionMessage", ex.Message },
                        { "ViewModel", "none" }
                    };
                    logger?.Error(ex, extras);
                }
            }
        }
    }
}
