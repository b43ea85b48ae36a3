/*
 * Shows the vet search list and helps accessibility users reach its results. OnCreate switches the
 * window to resize for the soft keyboard and subscribes to the "RxInfoVetSearchViewModel" message.
 * OnDestroy restores pan mode and unsubscribes with the same key and sender type. When the message
 * arrives and accessibility is on, focus moves to the first result row and is announced.
 */
using System;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.Accessibility;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.Content;
using Android.Graphics;
using System.Threading.Tasks;
using Xamarin.Forms;
using AndroidX.Core.View;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), addToBackStack: false, addClearBackStackForRoot: true, addClearBackStackForRootIfChanged: true)]
    [ModalPresentation(fullscreen: true)]
    public class RxInfoVetSearchFragment : BaseRecyclerViewFragment<RxInfoVetSearchViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_rx_info_vet_search;
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
        protected override bool EnablePullToRefresh => false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

            // Only while a screen reader or other accessibility service is enabled does the
            // handler wait two seconds, then focus and announce the first child view the list has
            // laid out. Any exception is logged rather than thrown back into the messaging
            // callback.
            Xamarin.Forms.MessagingCenter.Subscribe<object>(this, "RxInfoVetSearchViewModel", async (sender) =>
             {
                 try
                 {
                     MainActivity mContext = MainActivity.Instance;
                     var accessibilityManager = (AccessibilityManager)mContext.GetSystemService(Context.AccessibilityService);
                     if (accessibilityManager.IsEnabled)
                     {
                         await Task.Delay(2000);
                         // The list or its children may be gone after the delay, so each access is
                         // null-checked.
                         if (RecyclerView != null)
                         {
                             var child = RecyclerView.GetChildAt(0);
                             if (child != null)
                             {
                                 RecyclerView?.GetChildAt(0)?.RequestFocus();
                                 RecyclerView?.GetChildAt(0)?.SendAccessibilityEvent(EventTypes.ViewFocused);
                             }
                         }
                     }
                 }
                 catch (Exception exc)
                 {
                     Mvx.IoCProvider.Resolve<ILogger>().Error(exc);
                 }
             });
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            // The key and the type argument must match the Subscribe call in OnCreate, or the
            // handler stays registered.
            Xamarin.Forms.MessagingCenter.Unsubscribe<object>(this, "RxInfoVetSearchViewModel");
        }
    }
}
