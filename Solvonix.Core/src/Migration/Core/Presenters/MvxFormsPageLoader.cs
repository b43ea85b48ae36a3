/*
 * Maps a view model request to a new Xamarin.Forms page. GetPageType lazily resolves the MvvmCross
 * views container once, caches it, and asks it for the registered view type. When the container
 * has no entry, it scans the view model's assembly for a creatable type named by GetPageName.
 * LoadPage creates the type through its parameterless constructor and returns null if no type is
 * found or the instance is not a Page.
 */
using System;
using System.Linq;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using MvvmCross;
using MvvmCross.Views;
using System.Reflection;
using System.Collections.Generic;

namespace Migration.Core.Presenters
{
    public class MvxFormsPageLoader : IMvxFormsPageLoader
    {
        private IMvxViewsContainer _viewFinder;

        public Page LoadPage(MvxViewModelRequest request)
        {
            GetPageName(request);
            var pageType = GetPageType(request);

            if (pageType == null)
            {
                return null;
            }

            var page = Activator.CreateInstance(pageType);
            return page as Page;
        }

        protected virtual string GetPageName(MvxViewModelRequest request)
        {
            // Replace changes every occurrence, so LoginViewModel becomes LoginView.
            return request.ViewModelType.Name.Replace("ViewModel", "View");
        }

        protected virtual Type GetPageType(MvxViewModelRequest request)
        {
            if (_viewFinder == null)
            {
                _viewFinder = Mvx.IoCProvider.Resolve<IMvxViewsContainer>();
            }
            try
            {
                return _viewFinder.GetViewType(request.ViewModelType);
            }
            catch (KeyNotFoundException)
            {
                var pageName = GetPageName(request);
                return request.ViewModelType.GetTypeInfo().Assembly.CreatableTypes().FirstOrDefault(t => t.Name == pageName);
            }
        }
    }
}
