/*
 * Horizontal progress bar bound through MvvmCross, whose fill view is set to Progress times the
 * background's width. The constructor inflates the layout, finds the fill and background views and
 * registers a one-shot pre-draw listener. OnPreDraw reads the background width and re-applies
 * Progress, so values bound before layout take effect on the first draw. Progress and the width
 * are kept in a Bundle across state saves.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Solvonix.Droid
{
    [global::Android.Runtime.Register("solvonix.droid.BindableProgressBar")]
    public class BindableProgressBar
        : MvxFrameControl, global::Android.Views.ViewTreeObserver.IOnPreDrawListener
    {
        private const string INSTANCE_STATE_SAVEDSTATE = "saved_state";
        private const string INSTANCE_STATE_PROGRESS = "progress";
        private const string INSTANCE_STATE_PROGRESS_WIDTH = "progress_width";

        /// <summary>
        /// Width of the background in pixels. It is 0 until the first pre-draw, which makes every
        /// fill empty.
        /// </summary>
        public int _fullProgressWidth;
        private double _progress;

        private FrameLayout _progressBar, _progressBackground;

        /// <summary>
        /// A fraction where 0 is empty and 1 is full; setting it resizes the fill immediately.
        /// </summary>
        public double Progress
        {
            get
            {
                return this._progress;
            }

            set
            {
                this._progress = value;
                this.UpdateProgress(this._progress);
            }
        }

        public BindableProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context);
            TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.BindableProgressBar);

            // The optional progressDrawable attribute replaces the fill's background; Recycle
            // releases the TypedArray.
            Drawable drawable = a.GetDrawable(Resource.Styleable.BindableProgressBar_progressDrawable);
            if (drawable != null)
            {
                _progressBar.Background = drawable;
            }
            a.Recycle();
        }

        private void Initialize(Context context)
        {
            this.ViewTreeObserver.AddOnPreDrawListener(this);
            SetupView(context);
            _progressBar = FindViewById<FrameLayout>(Resource.Id.progressBar);
            _progressBackground = FindViewById<FrameLayout>(Resource.Id.progressBarBackground);
        }

        private void SetupView(Context context)
        {
            var view = this.AndroidBindingContext.BindingInflate(Resource.Layout.solvonix_progressbar, this);
        }

        private void UpdateProgress(double progress)
        {
            // Example: a 300 px background at 0.5 gives 150 px. Negative results become 0, results
            // above the full width are capped, and the width is then truncated to whole pixels.
            var progressWidth = (double)_fullProgressWidth * progress;

            if (progressWidth < 0)
            {
                progressWidth = 0;
            }
            else if (progressWidth > _fullProgressWidth)
            {
                progressWidth = _fullProgressWidth;
            }

            var getProgressBarWidth = _progressBar.LayoutParameters;
            getProgressBarWidth.Width = (int)progressWidth;
            _progressBar.LayoutParameters = getProgressBarWidth;
        }

        protected override void OnRestoreInstanceState(Android.OS.IParcelable state)
        {
            Android.OS.Bundle bundle = state as Android.OS.Bundle;
            if (bundle != null)
            {
                // The saved value is a float, so the restored Progress carries only float
                // precision.
                Progress = bundle.GetFloat(INSTANCE_STATE_PROGRESS);
                _fullProgressWidth = bundle.GetInt(INSTANCE_STATE_PROGRESS_WIDTH);
                base.OnRestoreInstanceState(bundle.GetParcelable(INSTANCE_STATE_SAVEDSTATE) as IParcelable);
                return;
            }

            base.OnRestoreInstanceState(state);
        }

        protected override Android.OS.IParcelable OnSaveInstanceState()
        {
            var bundle = new Bundle();
            bundle.PutParcelable(INSTANCE_STATE_SAVEDSTATE, base.OnSaveInstanceState());
            // Narrowed to float for the Bundle, with the base state nested under its own key.
            bundle.PutFloat(INSTANCE_STATE_PROGRESS, (float)Progress);
            bundle.PutInt(INSTANCE_STATE_PROGRESS_WIDTH, _fullProgressWidth);
            return bundle;
        }

        public bool OnPreDraw()
        {
            //we need to remove the listener, otherwise we will probably end up in a nasty recursion
            this.ViewTreeObserver.RemoveOnPreDrawListener(this);

            // Read here because widths are known only after layout.
            _fullProgressWidth = _progressBackground.Width;
            UpdateProgress(Progress);

            //need to return true, as we do not want to skip the current draw pass
            return true;
        }
    }
}
