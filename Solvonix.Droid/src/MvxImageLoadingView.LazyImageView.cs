/*
 * Registers a Java-visible subclass of the bindable image view that adds no behavior of its own.
 * It keeps the disk caching and loading placeholder set by the base constructors.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Util;

namespace Solvonix.Droid
{
    [Android.Runtime.Register("solvonix.droid.MvxLazyImageLoadingView")]
    public sealed class MvxLazyImageLoadingView : BindableImageLoadingView
    {
        public MvxLazyImageLoadingView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxLazyImageLoadingView(Context context) : base(context)
        {
        }

        public MvxLazyImageLoadingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }
    }
}
