/*
 * Static helpers that load view models and pages through MvvmCross IoC. Each helper catches any
 * exception, logs it when an ILogger is registered, and returns a fallback instead of throwing.
 * Both page factories share one loader: if no IMvxFormsPageLoader is registered, they create and
 * register an MvxFormsPageLoader.
 */
using MvvmCross;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using System;
using Xamarin.Forms;

namespace Migration.Core.Presenters
{
    public static class MvxPresenterHelpers
    {
        public static IMvxViewModel LoadViewModel(MvxViewModelRequest request)
        {
            var thisLoader = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>();
            // Stays null if loading throws, so callers get null instead of an exception.
            IMvxViewModel viewModel = null;

            try
            {
                viewModel = thisLoader.LoadViewModel(request, null, null);
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider.TryResolve<ILogger>(out var logger))
                {
                    if (logger != null)
                    {
                        logger.Error(ex);
                    }
                }
            }

            return viewModel;
        }


        public static ContentPage CreatePage(MvxViewModelRequest request)
        {
            // This empty page is returned only when resolving or loading throws; if LoadPage
            // returns null, the method returns null.
            Page page = new ContentPage();

            try
            {
                Mvx.IoCProvider.TryResolve<IMvxFormsPageLoader>(out var pageLoader);
                if (pageLoader == null)
                {
                    pageLoader = new MvxFormsPageLoader();
                    // Later calls from either factory reuse this loader and its cached views
                    // container.
                    Mvx.IoCProvider.RegisterSingleton(pageLoader);
                }

                page = pageLoader.LoadPage(request);
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider.TryResolve<ILogger>(out var logger))
                {
                    if (logger != null)
                    {
                        logger.Error(ex);
                    }
                }
            }

            // The cast sits outside the try, so a loaded page that is not a ContentPage throws
            // InvalidCastException to the caller.
            return (ContentPage)page;
        }

        public static MvxContentPage Create_MvxPage(MvxViewModelRequest request)
        {
            // Same flow as CreatePage, but the fallback and the required result type are
            // MvxContentPage.
            Page page = new MvxContentPage();

            try
            {
                Mvx.IoCProvider.TryResolve<IMvxFormsPageLoader>(out var pageLoader);
                if (pageLoader == null)
                {
                    pageLoader = new MvxFormsPageLoader();
                    Mvx.IoCProvider.RegisterSingleton(pageLoader);
                }

                page = pageLoader.LoadPage(request);
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider.TryResolve<ILogger>(out var logger))
                {
                    if (logger != null)
                    {
                        logger.Error(ex);
                    }
                }
            }

            return (MvxContentPage)page;
        }
    }
}
