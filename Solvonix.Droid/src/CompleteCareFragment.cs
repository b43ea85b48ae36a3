/*
 * Shows the Complete Care view model as a transparent, pull-to-refresh recycler page with search
 * and scan menu items. Two bindings link it to the view model: ReloadRequest feeds the Interaction
 * property, whose requests reset the main carousel and/or the subcategory carousel, and
 * IsShowingFeedbackPrompt opens a three-button feedback dialog when it becomes true. The main
 * carousel's saved position lives in a private shared-preferences file. OnCreate writes 0 to it,
 * and a carousel reset that comes while there is no view writes 0 instead of resetting a widget.
 * Back press disposes the view model and navigates to the shop landing.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), addToBackstack: false, requiresAuthentication: true)]
    public class CompleteCareFragment : BaseRecyclerViewFragment<CompleteCareViewModel>, ITabSwitchHandler
    {
        CompleteCareCarouselCellViewModel CompleteCareCarouselViewModel { get; set; }
        /// <summary>
        /// All four channels are 0, so the background is fully transparent.
        /// </summary>
        protected override Android.Graphics.Color RecyclerBackgroundColor => new Android.Graphics.Color(0,0,0,0);

        protected override bool EnablePullToRefresh => true;
        protected override bool ShouldShowLogo => true;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
        protected override int FragmentId => Resource.Layout.CompleteCareView;

        MvxSwipeRefreshLayout _swipeRefreshControl;
        bool _isShowingFeedbackPrompt;
        /// <summary>
        /// Only a change to true opens the dialog. Setting false just stores the flag.
        /// </summary>
        public bool IsShowingFeedbackPrompt
        {
            get => _isShowingFeedbackPrompt;
            set
            {
                _isShowingFeedbackPrompt = value;
                if (_isShowingFeedbackPrompt)
                {
                    ShowFeedbackPrompt();
                }
            }
        }

        IMvxInteraction<ComlpeteCareInteractionArgs> _interaction;
        public IMvxInteraction<ComlpeteCareInteractionArgs> Interaction
        {
            get => _interaction;

            // Detaches the handler from the previous interaction before attaching to the new one,
            // so a rebound interaction does not fire twice.
            set
            {
                if (_interaction != null)
                {
                    _interaction.Requested -= OnInteractionRequested;
                }
                _interaction = value;
                _interaction.Requested += OnInteractionRequested;
            }
        }

        void OnInteractionRequested(object sender, MvxValueEventArgs<ComlpeteCareInteractionArgs> e)
        {
            // Passes the request's two flags straight through, so either carousel can be reset on
            // its own.
            ResetCarousel(e.Value.RefreshCarousel, e.Value.RefreshSubCategories);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Every creation stores position 0, so the main carousel starts at its first page.
            SetCarouselInitialPosition();
            }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var bindingSet = this.CreateBindingSet<CompleteCareFragment, CompleteCareViewModel>();
            // OneWay: the view model's ReloadRequest is pushed into Interaction and nothing flows
            // back.
            bindingSet.Bind(this).For(v => v.Interaction)
                                 .To(viewModel => viewModel.ReloadRequest).OneWay();
            bindingSet.Bind(this).For(p => p.IsShowingFeedbackPrompt)
                                 .To(vm => vm.IsShowingFeedbackPrompt);
            bindingSet.Apply();
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Turning off child clipping lets the list's children draw past their own bounds.
            RecyclerView.SetClipChildren(false);
            _swipeRefreshControl = View.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);

            // The swipe layout is looked up by id and may be missing, so the refresh handler is
            // only attached when it is found.
            if (_swipeRefreshControl != null)
            {
                _swipeRefreshControl.Refresh += HandleRefresh;
            }
        }

        private void HandleRefresh(object sender, EventArgs e)
        {
           // Uses the default arguments, so a pull-to-refresh resets both carousels.
           ResetCarousel();
        }

        /// <summary>
        /// With a view present, each requested carousel is found by id and reset if it exists. With
        /// no view, only a main-carousel request has an effect: it writes "0" to the saved-position
        /// key. A subcategory request is dropped in that case.
        /// </summary>
        void ResetCarousel(bool resetCarousel = true, bool resetSubcategories = true)
        {
            if (View != null)
            {
                if (resetCarousel)
                {
                    var pageRecyclerView = View.FindViewById<PageRecyclerView>(Resource.Id.CompleteCareMainCarousel);
                    pageRecyclerView?.Reset();
                }

                if (resetSubcategories)
                {
                    var subCategoriesRecyclerView = View.FindViewById<StickyHorizontalRecyclerView>(Resource.Id.compleCare_subcategory_carousel);
                    subCategoriesRecyclerView?.Reset();
                }
            }
            else if (resetCarousel) // if the request came when RecycleView is not initialized, we just clean the key fo savedPosition
            {
                try
                {
                    var carouselSharedPreference = Context.GetSharedPreferences("CompleteCareCarousel",FileCreationMode.Private);
                    carouselSharedPreference?.Edit().PutString("CompleteCareCarouselLastPositionKey", "0").Commit();
                }
                catch { }
            }
        }

        internal void SetCarouselInitialPosition(int currentPosition = 0)
        {
            try
            {
                var carouselSharedPreference = Context.GetSharedPreferences("CompleteCareCarousel", FileCreationMode.Private);
                // The position is stored as a string, so 3 is written as "3" under the same key
                // that ResetCarousel clears.
                carouselSharedPreference?.Edit().PutString("CompleteCareCarouselLastPositionKey", currentPosition.ToString()).Commit();
            }
            catch { }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.search_menu, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The two item checks are independent, and the base handler is always called after
            // them.
            if (item.ItemId == Resource.Id.menu_item_search)
            {
                ViewModel.ShowSearchCommand.Execute();
            }

            if (item.ItemId == Resource.Id.menu_item_scan)
            {
                ViewModel.ScanBarcodeCommand.Execute();
            }

            return base.OnOptionsItemSelected(item);
        }

        void ShowFeedbackPrompt()
        {
            // Returns early if the flag was cleared before this ran.
            if (!IsShowingFeedbackPrompt)
            {
                return;
            }

            var alert = new Android.App.AlertDialog.Builder(Context);
            alert.SetTitle("We Want Your Feedback");
            alert.SetMessage("Do you like the new home screen of the Solvonix app?");
            // The "Yes" label is on the negative button and reports Like. "No" is on the positive
            // button and reports DoNotLike.
            alert.SetNegativeButton("Yes", (sender, e) => { ViewModel.HandleFeedbackPrompt(CompleteCareViewModel.FeedbackPromptResponse.Like); });
            alert.SetPositiveButton("No", (sender, e) => { ViewModel.HandleFeedbackPrompt(CompleteCareViewModel.FeedbackPromptResponse.DoNotLike); });
            alert.SetNeutralButton("Cancel", (sender, e) => { ViewModel.HandleFeedbackPrompt(CompleteCareViewModel.FeedbackPromptResponse.Cancel); });
            // The dialog cannot be dismissed by back or an outside tap, so it only closes through
            // one of the three buttons.
            alert.SetCancelable(false);
            // Tells the view model to stop the prompt before the dialog appears.
            ViewModel.StopFeedbackPrompt();
            alert.Show();
        }

        public override bool OnBackPressed()
        {
            ViewModel.Dispose();
            ViewModel.NavigateToShopLanding();
            // Returning true consumes the press after the view model is disposed and the
            // navigation is started.
            return true;
        }

        public override void OnResume()
        {
            base.OnResume();
            View.AnnounceForAccessibility("Pets Complete Care");
        }

        public void OnTabDisplayed(object parameter)
        {
            if (ViewModel != null)
            {
                // The cast uses "as", so any parameter that is not a CompleteCareParameter reaches
                // the view model as null.
                ViewModel.UpdateViewForParameter(parameter as CompleteCareParameter);
            }
        }
    }
}
