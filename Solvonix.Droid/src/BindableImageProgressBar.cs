/*
 * Horizontal progress bar bound through MvvmCross whose fill is resized to a fraction of the
 * background's width, with an optional image that rides on the fill's leading edge. The
 * constructor inflates the layout, finds the bar, background and image views, and hooks a one-shot
 * pre-draw listener. OnPreDraw then reads the background width into _fullProgressWidth and
 * re-applies Progress, so values set before layout take effect on the first draw. Progress and the
 * measured width are saved to and restored from a Bundle alongside the base view state.
 */
using System;
using Android.App;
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
    [global::Android.Runtime.Register("solvonix.droid.BindableImageProgressBar")]
    public class BindableImageProgressBar
    : MvxFrameControl, global::Android.Views.ViewTreeObserver.IOnPreDrawListener
    {
        private const string INSTANCE_STATE_SAVEDSTATE = "saved_state";
        private const string INSTANCE_STATE_PROGRESS = "progress";
        private const string INSTANCE_STATE_PROGRESS_WIDTH = "progress_width";

        /// <summary>
        /// Background width in pixels, taken on the first pre-draw. Until then it is 0, so any
        /// progress yields an empty bar.
        /// </summary>
        public int _fullProgressWidth;
        private float _progress;
        private string _progressImage;

        private FrameLayout _progressBar, _progressBackground;
        private ImageView _progressImageView;

        /// <summary>
        /// Expected as a fraction from 0 to 1. The resulting width is clamped to the background, so
        /// values outside that range show an empty or full bar.
        /// </summary>
        public float Progress
        {
            get
            {
                return _progress;
            }

            set
            {
                _progress = value;
                UpdateProgress(_progress);
            }
        }

        /// <summary>
        /// Name of a drawable resource shown on the bar; null or empty leaves the image hidden.
        /// </summary>
        public string ProgressImage
        {
            get
            {
                return _progressImage;
            }

            set
            {
                _progressImage = value;
                SetupImage();
            }
        }

        private void SetupImage()
        {
            if (string.IsNullOrEmpty(_progressImage))
                return;
            // Resolves the name to a resource id in the app's own package at runtime.
            var iconId = Context.Resources.GetIdentifier(_progressImage, "drawable",
                Context.PackageName);
            _progressImageView.Visibility = ViewStates.Visible;
            _progressImageView.SetImageResource(iconId);
            var layoutParameters = _progressImageView.LayoutParameters;
            // Re-assigning the same layout params makes the view request a new layout.
            _progressImageView.LayoutParameters = layoutParameters;
        }

        public BindableImageProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize(context);
            // Reads the optional progressDrawable attribute from XML and uses it as the fill
            // background. Recycle returns the TypedArray to the system once it has been read.
            TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.BindableImageProgressBar);

            Drawable drawable = a.GetDrawable(Resource.Styleable.BindableImageProgressBar_progressDrawable);
            if (drawable != null)
            {
                _progressBar.Background = drawable;
            }
            a.Recycle();
        }

        private void Initialize(Context context)
        {
            // Registered before the layout exists; the listener fires when the view is about to
            // draw, by which time widths are measured.
            this.ViewTreeObserver.AddOnPreDrawListener(this);
            SetupView(context);
            _progressBar = FindViewById<FrameLayout>(Resource.Id.progressBar);
            _progressBackground = FindViewById<FrameLayout>(Resource.Id.progressBarBackground);
			_progressImageView = FindViewById<ImageView>(Resource.Id.progressImage);
            // Stays hidden until a ProgressImage is set.
            _progressImageView.Visibility = ViewStates.Gone;
        }

        private void SetupView(Context context)
        {
            var view = this.AndroidBindingContext.BindingInflate(Resource.Layout.solvonix_imageprogressbar, this);
        }

        private void UpdateProgress(float progress)
        {
            // Example: a full width of 400 and progress 0.25 give a 100 px fill; progress 1.5
            // gives 600, which is clamped to 400.
            var progressWidth = (float)_fullProgressWidth * progress;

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

			if (_progressImageView.Visibility == ViewStates.Visible)
			{
				// Centres the image on the fill's end, then clamps it inside the background. With
				// a 100 px fill and a 40 px image the image starts at 80; with a 390 px fill on a
				// 400 px bar it is held at 360.
				var progressImageLocation = progressWidth - _progressImageView.Width / 2;
				if (progressImageLocation < 0)
				{
					progressImageLocation = 0;
				}
				else if (progressImageLocation + _progressImageView.Width > _fullProgressWidth)
				{
					progressImageLocation = _fullProgressWidth - _progressImageView.Width;
				}

				_progressImageView.SetX(progressImageLocation);
			}
        }
        protected override void OnRestoreInstanceState(Android.OS.IParcelable state)
        {
            Android.OS.Bundle bundle = state as Android.OS.Bundle;
            if (bundle != null)
            {
                Progress = bundle.GetFloat(INSTANCE_STATE_PROGRESS);
                _fullProgressWidth = bundle.GetInt(INSTANCE_STATE_PROGRESS_WIDTH);
                // The base view's own state was stored under the saved_state key, so it is
                // unwrapped before being passed on. Any state that is not a Bundle goes to the
                // base unchanged.
                base.OnRestoreInstanceState(bundle.GetParcelable(INSTANCE_STATE_SAVEDSTATE) as IParcelable);
                return;
            }

            base.OnRestoreInstanceState(state);
        }

        protected override Android.OS.IParcelable OnSaveInstanceState()
        {
            var bundle = new Bundle();
            bundle.PutParcelable(INSTANCE_STATE_SAVEDSTATE, base.OnSaveInstanceState());
            bundle.PutFloat(INSTANCE_STATE_PROGRESS, Progress);
            bundle.PutInt(INSTANCE_STATE_PROGRESS_WIDTH, _fullProgressWidth);
            return bundle;
        }

        public bool OnPreDraw()
        {
            //we need to remove the listener, otherwise we will probably end up in a nasty recursion
            this.ViewTreeObserver.RemoveOnPreDrawListener(this);

            // Measured here because the background width is 0 before layout. The listener is
            // already removed, so this runs once per registration.
            _fullProgressWidth = _progressBackground.Width;
            UpdateProgress(Progress);

            //need to return true, as we do not want to skip the current draw pass
            return true;
        }
    }
}
