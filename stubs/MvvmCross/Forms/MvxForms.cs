// Stand-in for MvvmCross.Forms (not served here): Forms pages bound to view models (the view model's
// lifecycle follows the page), their presentation attribute, the Forms application and the setup contract.
using System;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms
{
    /// <summary>What a platform setup for Forms offers: the Forms application it created.</summary>
    public interface IMvxFormsSetup
    {
        Application FormsApplication { get; }
    }
}

namespace MvvmCross.Forms.Core
{
    public class MvxFormsApplication : Application
    {
    }
}

namespace MvvmCross.Forms.Navigation
{
    /// <summary>Asks the presenter to pop the top Forms page.</summary>
    public class MvxFormsPopPresentationHint : MvxPresentationHint
    {
    }
}

namespace MvvmCross.Forms.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxContentPagePresentationAttribute : MvxBasePresentationAttribute
    {
        public bool WrapInNavigationPage { get; set; }
        public bool Animated { get; set; } = true;
        public bool NoHistory { get; set; }
        public string Title { get; set; }
    }
}

namespace MvvmCross.Forms.Views
{
    /// <summary>A ContentPage whose BindingContext is its view model; appearing/disappearing reach the view model.</summary>
    public class MvxContentPage : ContentPage, IMvxView
    {
        public object DataContext
        {
            get => base.BindingContext;
            set => base.BindingContext = value;
        }

        /// <summary>MvvmCross's view of the page's context: its DataContext is the view model.</summary>
        public new IMvxBindingContext BindingContext => new MvxBindingContext(base.BindingContext);

        public IMvxViewModel ViewModel
        {
            get => base.BindingContext as IMvxViewModel;
            set
            {
                base.BindingContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet() => ViewModel?.ViewCreated();

        protected override void OnAppearing()
        {
            ViewModel?.ViewAppearing();
            base.OnAppearing();
            ViewModel?.ViewAppeared();
        }

        protected override void OnDisappearing()
        {
            ViewModel?.ViewDisappearing();
            base.OnDisappearing();
            ViewModel?.ViewDisappeared();
        }
    }

    public class MvxContentPage<TViewModel> : MvxContentPage where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
