/*
 * Horizontal carousel that pages one item at a time. A nested snap helper limits each fling to one
 * position from the tracked page, and OnScrollStateChanged corrects the resting position when
 * scrolling stops. The position is saved to SharedPreferences on attach, on each idle and on
 * Reset, and restored on attach. After each settled scroll, the item's view model is asked to load
 * products for that position.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;
using Android.Content.Res;
using System.ComponentModel;
using Android.Runtime;

namespace Solvonix.Droid
{
	[DesignTimeVisible(true)]
	[Register("solvonix.droid.PageRecyclerView")]
	public class PageRecyclerView : HorizontalRecyclerView
	{
		/// <summary>
		/// Tracks the page the carousel treats as current. It is created in Setup, so members that
		/// dereference it rely on Setup having run.
		/// </summary>
		private CarouselSnapHelper _helper;

		/// <summary>
		/// Keeps OnScrollStateChanged from re-entering while its own ScrollToPosition calls change
		/// the scroll state.
		/// </summary>
		private bool changing;
		public int InitialIndex;

		public int CurrentPosition => _helper?.CurrentPosition ?? 0;

		public Action<BaseCellViewModel> CarouselItemChanged { get; set; }

		public PageRecyclerView(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
		{

		}

		public PageRecyclerView (Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public PageRecyclerView (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		protected override void Setup ()
		{
			base.Setup ();

			// Replaces the adapter with one that makes every bound item non-clickable.
			Adapter = new CompleteCareCarouselAdapter (MvxAndroidBindingContextHelpers.Current ());

			_helper = new CarouselSnapHelper();
			_helper.AttachToRecyclerView(this);
		}

		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();

			// Retrieve last scroll position
			var lastPosition = GetLastPosition ();

			// Set before scrolling so the helper's one-step limit starts from the restored page,
			// which is saved again straight away.
			_helper.CurrentPosition = lastPosition;

			ScrollToPosition (lastPosition);
			SavePosition (lastPosition);
		}

		protected override void OnDetachedFromWindow ()
		{
			base.OnDetachedFromWindow ();
		}

		public override void OnScrollStateChanged (int state)
		{
			base.OnScrollStateChanged (state);

			if (state == 0 /* STATE_IDLE */ && !changing)
			{
				changing = true;

				var position = _helper.CurrentPosition;

				// Find the current snap view
				var snapView = _helper.FindSnapView (GetLayoutManager ());

				if (snapView != null) {
					position = GetLayoutManager ().GetPosition (snapView);

					if (position != _helper.CurrentPosition) {
						// Stop to center list
						var orientation = _helper.CurrentPosition > position ? -1 : 1;
						position = _helper.FindTargetSnapPosition (GetLayoutManager (), orientation, 0);

						// Get fixed snap view
						snapView = _helper.FindSnapView(GetLayoutManager());
						if (snapView != null) {
							position = GetLayoutManager ().GetPosition (snapView);
							// Example: with tracked page 2 and the view resting at 5,
							// CurrentPosition is clamped to 3. The view still rests at 5, so the
							// list jumps back to 3.
							if (position != _helper.CurrentPosition) {
								position = _helper.CurrentPosition;
								ScrollToPosition (position);
							}
						}						
					}

					SavePosition (position);
                    // Runs on every idle that finds a snap view, even when the page has not
                    // changed.
                    SyncProductsToPetCarouselItem(position);
				}

				changing = false;
			}
		}

        public override void ScrollToPosition(int position)
        {
            base.ScrollToPosition(position);
        }

        public void SyncProductsToPetCarouselItem(int carouselPosition)
        {
            var adapter = Adapter as CompleteCareCarouselAdapter;
            if (adapter != null)
            {
                var item = adapter?.GetItem(carouselPosition);
                var cellViewModel = item as BasePetCellViewModel;
                if (cellViewModel != null)
                {
                    if (cellViewModel.ItemSelectedAction != null)
                        cellViewModel.ItemSelectedAction("SetProductsForPetKey", carouselPosition.ToString());
                }

            }
        }

        public void Reset ()
		{
			// Resets the tracked, saved and shown position together, so a later attach restores
			// page 0.
			_helper.CurrentPosition = 0;
			SavePosition (0);
			ScrollToPosition (0);
		}

		internal void SavePosition (int currentPosition)
		{
            //use SharedPreferences
            if (Context.GetSharedPreferences("CompleteCareCarousel", FileCreationMode.Private) != null)
            {
                // Commit writes the preference synchronously on the calling thread, and the
                // position is stored as a string.
                Context.GetSharedPreferences("CompleteCareCarousel", FileCreationMode.Private).Edit().PutString("CompleteCareCarouselLastPositionKey", currentPosition.ToString()).Commit();
            }
		}

		public int GetLastPosition ()
		{
            string value = Context.GetSharedPreferences("CompleteCareCarousel", FileCreationMode.Private).GetString("CompleteCareCarouselLastPositionKey", "0");
            // Returns 0 when nothing has been saved, and parses the string form that SavePosition
            // writes.
            return Int32.Parse(value);
		}

		private class CarouselSnapHelper : LinearSnapHelper
		{
            public int CurrentPosition { get; set; }

            public override Int32 FindTargetSnapPosition(RecyclerView.LayoutManager layoutManager, Int32 velocityX, Int32 velocityY)
            {
                var snapView = FindSnapView(layoutManager);
                if (snapView == null) return -1;
                var position = layoutManager.GetPosition(snapView);

                // Example: with CurrentPosition 2, a snap view at 5 gives 3 and one at 0 gives 1.
                // The result is then kept within 0 to ItemCount - 1.
                if (position > CurrentPosition + 1) position = CurrentPosition + 1;
                if (position < CurrentPosition - 1) position = CurrentPosition - 1;

                var maxPosition = 0;
                var minPosition = layoutManager.ItemCount - 1;

                // Don't allow snap position to be less than the first page or more than last page
                var resultPosition = Math.Min(minPosition, Math.Max(position, maxPosition));

                CurrentPosition = resultPosition;

                return resultPosition;
            }
		}
	}
}
