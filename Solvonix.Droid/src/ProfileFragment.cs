/*
 * Shows the profile screen as a pull-to-refresh list, with an edit button and an inbox button in
 * the options menu; the inbox button carries an unread-count badge. OnCreate loads
 * ProfileViewModel directly. OnCreateView adds row dividers and binds UpdateInboxBadgeCount, and
 * OnCreateOptionsMenu builds both buttons and binds HasPals to IsPalsInfoAvailable. When a badge
 * update finds the view model's unread count differs from the cached one, the options menu is
 * invalidated so the badge is drawn again. Button clicks run the view model's edit and inbox
 * commands.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using Solvonix.Core;
using ElnoNix.NETStandard;
using Android.Runtime;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class ProfileFragment : BaseRecyclerViewFragment<ProfileViewModel>, ITabSwitchHandler
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The loader gets a new request and a null saved-state argument; if the result is not
            // a ProfileViewModel, the as cast leaves ViewModel null.
            ViewModel = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(typeof(ProfileViewModel)), null) as ProfileViewModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The divider follows the list's orientation; the cast requires the list's layout
            // manager to be a LinearLayoutManager.
            RecyclerView.AddItemDecoration(new DividerItemDecoration(
                RecyclerView.Context,
                ((LinearLayoutManager)RecyclerView.GetLayoutManager()).Orientation));

            this.CreateBinding().For(p => p.UpdateInboxBadgeCount).To<ProfileViewModel>(vm => vm.UpdateInboxBadgeCount).Apply();
            
            return view;
        }
        /// <summary>
        /// Expression-bodied, so each read builds a new adapter over the fragment's binding
        /// context.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
        protected override bool EnablePullToRefresh => true;
        protected override Color RecyclerBackgroundColor => new Color(ContextCompat.GetColor(Activity, Resource.Color.SolvonixBackgroundGray));

        IMenuItem _editItem;
        IMenuItem _inboxItem;

        /// <summary>
        /// Bound to IsPalsInfoAvailable once the menu exists; both accessors use _editItem, which
        /// is only assigned in OnCreateOptionsMenu.
        /// </summary>
        public bool HasPals
        {
            get => _editItem.IsVisible;
            set => ToggleEditButton(value);
        }

        bool _updateInboxBadgeCount;
        /// <summary>
        /// Last unread count drawn in the badge: seeded from the message-center count when the menu
        /// is built, then compared with the view model's count on each badge update.
        /// </summary>
        int unreadMessageCount;
        public bool UpdateInboxBadgeCount
        {
            get => _updateInboxBadgeCount;
            // Example: a cached 2 and a view model count of 5 set the cache to 5 and invalidate
            // the menu; equal counts leave the menu untouched.
            set
            {
                _updateInboxBadgeCount = value;
                var UpdatedMessageCount = ViewModel.UnreadInboxMessageBadgeCount;
                if (unreadMessageCount != UpdatedMessageCount)
                {
                    unreadMessageCount = UpdatedMessageCount;
                    MainActivity.Instance.InvalidateOptionsMenu();
                }
            }

        }

        void ToggleEditButton(bool hasPals)
        {
            _editItem.SetVisible(hasPals);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.menu_profile, menu);

            _editItem = menu.FindItem(Resource.Id.edit_profile);
            _editItem.ActionView.Click += EditClicked;
            _editItem.SetVisible(false);

            _inboxItem = menu.FindItem(Resource.Id.inbox_message);

            var countLayout = _inboxItem.ActionView.FindViewById<LinearLayout>(Resource.Id.message_count_layout);
            var count = _inboxItem.ActionView.FindViewById<TextView>(Resource.Id.message_count);

            // Example: 0 hides the number; 1 gives "You have 1 unread message"; 3 adds the s; 150
            // shows 99+ in the badge while the description keeps 150.
            unreadMessageCount = Airship.Instance.MessageCenterUnreadCount;
            if (unreadMessageCount == 0)
            {
                countLayout.ContentDescription = "Inbox button,No new messages";
                count.Visibility = ViewStates.Invisible;
            }
            else
            {
                var suffix = "";
                if (unreadMessageCount > 1)
                {
                    suffix = "s";
                }
                countLayout.ContentDescription = string.Format("Inbox button,You have {0} unread message{1}", unreadMessageCount, suffix);
                count.Text = unreadMessageCount >= 100 ? "99+" : unreadMessageCount.ToString();
                count.Visibility = ViewStates.Visible;
            }

            _inboxItem.ActionView.Click += InboxClicked;

            this.CreateBinding().For(p => p.HasPals).To<ProfileViewModel>(vm => vm.IsPalsInfoAvailable).Apply();
        }

        public override void OnDestroyView()
        {
            if (_editItem != null)
            {
                _editItem.ActionView.Click -= EditClicked;
            }
            base.OnDestroyView();
        }

        void EditClicked(object sender, System.EventArgs e)
        {
            ViewModel.EditCommand?.Execute();
        }

        void InboxClicked(object sender, System.EventArgs e)
        {
            ViewModel.InboxCommand?.Execute();
        }

        /// <summary>
        /// Back always leads to the shop landing, and the true result marks the press as handled
        /// here.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.NavigateToShopLanding();
            return true;
        }

        public void OnTabDisplayed(object parameter)
        {
            // ViewModel can still be null if the tab is shown before OnCreate has loaded it; a
            // parameter that is not a ProfileParameter is passed on as null.
            if (ViewModel != null)
            {
                var parameters = parameter as ProfileParameter;
                ViewModel.NavigateToVM(parameters);
            }
        }
    }
}
