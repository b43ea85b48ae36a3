/*
 * Declares a fragment that shows the xf_container layout. Its presentation is described by the
 * ModalPresentation and PushPresentation attributes, which reference MainViewModel, and everything
 * else defers to BaseFragment.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.ViewModels;
using MvvmCross.Binding.BindingContext;
using Android;
using Solvonix.Core;
using Android.OS.Storage;
using Android.Provider;
using Android.Hardware;
using Android.Graphics;
using Java.IO;
using File = Java.IO.File;
using Uri = Android.Net.Uri;
using Point = Android.Graphics.Point;
using Size = Android.Util.Size;

namespace Solvonix.Droid
{
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class XFFragment : BaseFragment
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        /// <summary>
        /// OnCreate only forwards to the base implementation and adds no behavior.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
