/*
 * MvvmCross frame control that raises ViewSet once its content view has been set, so subscribers
 * can work with the inflated views.
 */
using System;
using Android.Content;
using Android.Util;
using MvvmCross.Platforms.Android.Binding.Views;
using Debug = System.Diagnostics.Debug;

namespace Solvonix.Droid
{
    public class Control
    : MvxFrameControl
    {
        public delegate void ViewInflated();

        #region constructors

        public Control(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Control(int templateId, Context context, IAttributeSet attrs)
            : base(templateId, context, attrs)
        {
        }

        /// <summary>
        /// Lets the runtime wrap an existing Java object of this type.
        /// </summary>
        protected Control(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        #endregion

        public event ViewInflated ViewSet;

        protected override void OnContentSet()
        {
            // With no subscribers the event is null and nothing happens.
            if (this.ViewSet != null)
                this.ViewSet();
        }
    }
}
