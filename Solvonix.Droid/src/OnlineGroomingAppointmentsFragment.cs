/*
 * Hands the grooming appointments view model's fragment a layout resource and otherwise leaves
 * creation to its generic base class.
 */
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using AndroidX.Core.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Java.Util;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Solvonix.Core;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;


namespace Solvonix.Droid
{
    /// <summary>
    /// Fragment that shows the grooming appointments view, pushed inside the main view model's
    /// screen instead of opened modally.
    /// </summary>
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class OnlineGroomingAppointmentsFragment : BaseFragment<OnlineGroomingAppointmentsViewModel>
    {
        /// <summary>
        /// Resource.Layout ids are generated from the layout files, so renaming or deleting that
        /// layout breaks the build here.
        /// </summary>
        override protected int FragmentId => Resource.Layout.onlinegroomingappointmentsview;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Android requires fragments to call the base OnCreate and throws otherwise, so keep
            // this call first.
            base.OnCreate(savedInstanceState);
        }
    }
}
