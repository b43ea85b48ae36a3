/*
 * A MvvmCross recycler view set up to show a single horizontal row of items. Each constructor ends
 * in Setup, which fixes the view's size, installs a horizontal linear layout manager and an item
 * template selector, and adds spacing between items when the itemHorizontalSpacing attribute gives
 * a positive size. The layout manager turns off predictive item animations. It also catches
 * exceptions thrown while laying out children and logs them instead of letting them propagate.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;
using static AndroidX.RecyclerView.Widget.RecyclerView;
using Exception = System.Exception;

namespace Solvonix.Droid
{
    [global::Android.Runtime.Register("solvonix.droid.HorizontalRecyclerView")]
    [DesignTimeVisible(true)]
    public class HorizontalRecyclerView : MvxRecyclerView
    {
        /// <summary>
        /// Stays 0 in the handle constructor, which reads no attributes, so that constructor adds
        /// no spacing decoration.
        /// </summary>
        private readonly int _horizontalSpacing = 0;

        public HorizontalRecyclerView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            Setup();
        }

        public HorizontalRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var styledAttrs = context.ObtainStyledAttributes(attrs, Resource.Styleable.HorizontalRecyclerView);
            // The styled attribute overrides the 0 default only when the XML sets
            // itemHorizontalSpacing; the value is read in pixels.
            _horizontalSpacing = styledAttrs.GetDimensionPixelSize(Resource.Styleable.HorizontalRecyclerView_itemHorizontalSpacing, _horizontalSpacing);
            Setup();
        }

        public HorizontalRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var styledAttrs = context.ObtainStyledAttributes(attrs, Resource.Styleable.HorizontalRecyclerView, defStyle, 0);
            _horizontalSpacing = styledAttrs.GetDimensionPixelSize(Resource.Styleable.HorizontalRecyclerView_itemHorizontalSpacing, _horizontalSpacing);
            Setup();
        }

        protected virtual void Setup()
        {
            // Tells the RecyclerView that changes in adapter content do not change its own size,
            // so it can skip re-measuring itself.
            HasFixedSize = true;
            SetLayoutManager(new HorizontalLinearLayoutManager(Context));
            ItemTemplateSelector = new ItemTemplateSelector();
            if (_horizontalSpacing > 0)
                this.AddItemDecoration(new HorizontalSpaceItemDecoration(_horizontalSpacing));
        }
    }

    public class HorizontalLinearLayoutManager : LinearLayoutManager
    {
        public HorizontalLinearLayoutManager(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            Setup();
        }

        public HorizontalLinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Setup();
        }

        /// <summary>
        /// The base receives Vertical, but Setup switches the orientation to Horizontal straight
        /// away.
        /// </summary>
        public HorizontalLinearLayoutManager(Context context) : base(context, Vertical, false) {
            Setup();
        }

        private void Setup()
        {
            Orientation = Horizontal;
            ReverseLayout = false;
            SmoothScrollbarEnabled = true;
        }
        public override bool SupportsPredictiveItemAnimations()
        {
            // Returning false turns off predictive item animations for this manager.
            return false;
        }
        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            try
            {
                // Any exception from the base layout is logged and swallowed, so the pass stops
                // where it failed instead of crashing. The logger is resolved from the MvvmCross
                // IoC container only when an exception occurs.
                base.OnLayoutChildren(recycler, state);
            }
            catch (Exception e)
            {
                var logger = MvvmCross.Mvx.IoCProvider.Resolve<ILogger>();
                if (logger != null)
                {
                    logger.Error(new Exception("HorizontalRecyclerView.OnLayoutChildren exception: " + e.Message));
                }
            }
        }
    }
}
