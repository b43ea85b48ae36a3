// Stand-in for Xamarin.AndroidX.RecyclerView (androidx.recyclerview.widget, not served here): a recycler that keeps
// its adapter, layout manager, decorations and listeners. When its adapter is set or tells of a change, it lays out
// every item: a view holder made and bound through the adapter's OnCreateViewHolder/OnBindViewHolder, its view a child.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView : ViewGroup
	{
		Adapter? adapter;
		LayoutManager? layout;
		readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener> ();
		readonly List<ViewHolder> holders = new List<ViewHolder> ();

		public RecyclerView (Context context) : base (context) { }
		public RecyclerView (Context context, IAttributeSet? attrs) : base (context, attrs) { }
		public RecyclerView (Context context, IAttributeSet? attrs, int defStyle) : base (context, attrs, defStyle) { }
		protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public const int NoPosition = -1;
		public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
		public const int Horizontal = 0, Vertical = 1;

		public virtual bool HasFixedSize { get; set; }
		/// <summary>
		/// Always idle in this stub. In AndroidX it follows dragging and settling.
		/// </summary>
		public virtual int ScrollState => ScrollStateIdle;
		public virtual ItemAnimator? GetItemAnimator () => itemAnimator;
		ItemAnimator? itemAnimator;
		public virtual void SetItemAnimator (ItemAnimator? animator) => itemAnimator = animator;
		public virtual Adapter? GetAdapter () => adapter;
		public virtual void SetAdapter (Adapter? adapter)
		{
			if (this.adapter != null) this.adapter.Recycler = null;
			this.adapter = adapter;
			if (adapter != null) { adapter.Recycler = this; adapter.OnAttachedToRecyclerView (this); }
			LayoutItems ();
		}

		/// <summary>
		/// In this stub every item gets a new holder, bound at once, with no reuse of holders. In
		/// AndroidX only the items on screen are laid out, and their holders are recycled.
		/// </summary>
		internal void LayoutItems ()
		{
			RemoveAllViews ();
			holders.Clear ();
			for (var position = 0; position < (adapter?.ItemCount ?? 0); position++) {
				var type = adapter!.GetItemViewType (position);
				var holder = adapter.OnCreateViewHolder (this, type);
				holder.ItemViewType = type;
				holder.AdapterPosition = position;
				holder.ItemId = adapter.HasStableIds ? adapter.GetItemId (position) : NoId;
				adapter.OnBindViewHolder (holder, position);
				holders.Add (holder);
				AddView (holder.ItemView);
			}
		}
		public virtual void SwapAdapter (Adapter? adapter, bool removeAndRecycleExistingViews) => SetAdapter (adapter);
		public virtual LayoutManager? GetLayoutManager () => layout;
		public virtual void SetLayoutManager (LayoutManager? layout) { this.layout = layout; if (layout != null) layout.Recycler = this; }
		public virtual void AddItemDecoration (ItemDecoration decor) => decorations.Add (decor);
		public virtual void AddItemDecoration (ItemDecoration decor, int index) => decorations.Insert (index, decor);
		public virtual void RemoveItemDecoration (ItemDecoration decor) => decorations.Remove (decor);
		public virtual int ItemDecorationCount => decorations.Count;
		public virtual void AddOnScrollListener (OnScrollListener listener) => scrollListeners.Add (listener);
		public virtual void RemoveOnScrollListener (OnScrollListener listener) => scrollListeners.Remove (listener);
		public virtual void ClearOnScrollListeners () => scrollListeners.Clear ();
		public virtual void AddOnItemTouchListener (IOnItemTouchListener listener) { }
		public virtual void RemoveOnItemTouchListener (IOnItemTouchListener listener) { }
		public virtual void SetRecycledViewPool (RecycledViewPool? pool) { }
		public virtual void SetItemViewCacheSize (int size) { }
		public virtual void SetViewCacheExtension (ViewCacheExtension? extension) { }
		public virtual void ScrollToPosition (int position) => layout?.ScrollToPosition (position);
		public virtual void SmoothScrollToPosition (int position) => ScrollToPosition (position);
		public virtual void SmoothScrollBy (int dx, int dy) { }
		public virtual void StopScroll () { }
		public virtual int GetChildAdapterPosition (View child) => GetChildViewHolder (child)?.AdapterPosition ?? NoPosition;
		public virtual int GetChildLayoutPosition (View child) => GetChildAdapterPosition (child);
		public virtual ViewHolder? GetChildViewHolder (View child) => holders.Find (h => h.ItemView == child);
		public virtual ViewHolder? FindViewHolderForAdapterPosition (int position) => holders.Find (h => h.AdapterPosition == position);
		public virtual View? FindChildViewUnder (float x, float y) => null;
		public virtual bool Fling (int velocityX, int velocityY) => false;
		public virtual void OnScrollStateChanged (int state) { }
		public virtual void OnScrolled (int dx, int dy) { }
		public virtual void InvalidateItemDecorations () { }

		public abstract partial class Adapter : Java.Lang.Object
		{
			protected Adapter () { }
			protected Adapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			internal RecyclerView? Recycler { get; set; }
			public abstract int ItemCount { get; }
			public virtual bool HasStableIds { get; set; }
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public virtual void OnBindViewHolder (ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder (holder, position);
			public virtual int GetItemViewType (int position) => 0;
			public virtual long GetItemId (int position) => NoId;
			public virtual void OnAttachedToRecyclerView (RecyclerView recyclerView) { }
			public virtual void OnDetachedFromRecyclerView (RecyclerView recyclerView) { }
			public virtual void OnViewAttachedToWindow (Java.Lang.Object holder) { }
			public virtual void OnViewDetachedFromWindow (Java.Lang.Object holder) { }
			public virtual void OnViewRecycled (Java.Lang.Object holder) { }
			public virtual bool OnFailedToRecycleView (Java.Lang.Object holder) => false;
			public void SetHasStableIds (bool hasStableIds) => HasStableIds = hasStableIds;
			/// <summary>
			/// Every notification in this stub lays out all items again, whatever range it names.
			/// In AndroidX only the named items change, with animation.
			/// </summary>
			public void NotifyDataSetChanged () => Recycler?.LayoutItems ();
			public void NotifyItemChanged (int position) => Recycler?.LayoutItems ();
			public void NotifyItemChanged (int position, Java.Lang.Object? payload) => Recycler?.LayoutItems ();
			public void NotifyItemInserted (int position) => Recycler?.LayoutItems ();
			public void NotifyItemRemoved (int position) => Recycler?.LayoutItems ();
			public void NotifyItemMoved (int fromPosition, int toPosition) => Recycler?.LayoutItems ();
			public void NotifyItemRangeChanged (int positionStart, int itemCount) => Recycler?.LayoutItems ();
			public void NotifyItemRangeInserted (int positionStart, int itemCount) => Recycler?.LayoutItems ();
			public void NotifyItemRangeRemoved (int positionStart, int itemCount) => Recycler?.LayoutItems ();
			/// <summary>
			/// Empty in this stub, so observers are never told of changes. In AndroidX they are.
			/// </summary>
			public void RegisterAdapterDataObserver (AdapterDataObserver observer) { }
			public void UnregisterAdapterDataObserver (AdapterDataObserver observer) { }
		}

		public const long NoId = -1;

		public abstract partial class AdapterDataObserver : Java.Lang.Object { public virtual void OnChanged () { } }

		public abstract partial class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder (View itemView) { ItemView = itemView; }
			protected ViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { ItemView = new View ((Context?) null); }
			public View ItemView { get; set; }
			public int AdapterPosition { get; internal set; } = NoPosition;
			public int LayoutPosition => AdapterPosition;
			public int BindingAdapterPosition => AdapterPosition;
			public int AbsoluteAdapterPosition => AdapterPosition;
			public int ItemViewType { get; internal set; }
			public long ItemId { get; internal set; } = NoId;
			public bool IsRecyclable { get; set; } = true;
			public void SetIsRecyclable (bool recyclable) => IsRecyclable = recyclable;
		}

		public abstract partial class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager () { }
			protected LayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			internal RecyclerView? Recycler { get; set; }
			public virtual int ItemCount => Recycler?.GetAdapter ()?.ItemCount ?? 0;
			/// <summary>
			/// Always 0 in this stub, even while the recycler holds item views. In AndroidX it
			/// counts the attached children.
			/// </summary>
			public virtual int ChildCount => 0;
			public virtual int Width => Recycler?.Width ?? 0;
			public virtual int Height => Recycler?.Height ?? 0;
			public virtual int PaddingLeft => 0;
			public virtual int PaddingRight => 0;
			public virtual int PaddingTop => 0;
			public virtual int PaddingBottom => 0;
			public virtual bool IsAutoMeasureEnabled { get; set; } = true;
			public virtual View? GetChildAt (int index) => null;
			public virtual View? FindViewByPosition (int position) => null;
			public virtual int GetPosition (View view) => NoPosition;
			public virtual int GetDecoratedTop (View child) => child.Top;
			public virtual int GetDecoratedBottom (View child) => child.Bottom;
			public virtual int GetDecoratedLeft (View child) => child.Left;
			public virtual int GetDecoratedRight (View child) => child.Right;
			public virtual void ScrollToPosition (int position) { }
			public virtual void SmoothScrollToPosition (RecyclerView recyclerView, State state, int position) { }
			public virtual void StartSmoothScroll (SmoothScroller smoothScroller) { }
			public virtual bool SupportsPredictiveItemAnimations () => false;
			public virtual bool CanScrollVertically () => false;
			public virtual bool CanScrollHorizontally () => false;
			public virtual void OnLayoutChildren (Recycler recycler, State state) { }
			public virtual bool RequestChildRectangleOnScreen (RecyclerView parent, View child, Rect rect, bool immediate) => false;
			public virtual bool RequestChildRectangleOnScreen (RecyclerView parent, View child, Rect rect, bool immediate, bool focusedChildVisible) => RequestChildRectangleOnScreen (parent, child, rect, immediate);
			public abstract LayoutParams GenerateDefaultLayoutParams ();
			public virtual void OnAttachedToWindow (RecyclerView view) { }
		}

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
		}

		public sealed partial class Recycler : Java.Lang.Object
		{
			/// <summary>
			/// In this stub this gives a new empty view. In AndroidX it gives the bound item view
			/// for that position.
			/// </summary>
			public View GetViewForPosition (int position) => new View ((Context?) null);
		}

		public partial class State : Java.Lang.Object
		{
			public int ItemCount { get; internal set; }
			public bool IsPreLayout => false;
		}

		public abstract partial class ItemDecoration : Java.Lang.Object
		{
			public virtual void GetItemOffsets (Rect outRect, View view, RecyclerView parent, State state) => outRect.Set (0, 0, 0, 0);
			public virtual void OnDraw (Canvas c, RecyclerView parent, State state) { }
			public virtual void OnDrawOver (Canvas c, RecyclerView parent, State state) { }
		}

		public abstract partial class OnScrollListener : Java.Lang.Object
		{
			public virtual void OnScrolled (RecyclerView recyclerView, int dx, int dy) { }
			public virtual void OnScrollStateChanged (RecyclerView recyclerView, int newState) { }
		}

		public partial interface IOnItemTouchListener : IJavaObject
		{
			bool OnInterceptTouchEvent (RecyclerView recyclerView, MotionEvent e);
			void OnRequestDisallowInterceptTouchEvent (bool disallow);
			void OnTouchEvent (RecyclerView recyclerView, MotionEvent e);
		}

		public partial class SimpleOnItemTouchListener : Java.Lang.Object, IOnItemTouchListener
		{
			public virtual bool OnInterceptTouchEvent (RecyclerView recyclerView, MotionEvent e) => false;
			public virtual void OnRequestDisallowInterceptTouchEvent (bool disallow) { }
			public virtual void OnTouchEvent (RecyclerView recyclerView, MotionEvent e) { }
		}

		public abstract partial class ViewCacheExtension : Java.Lang.Object
		{
			public abstract View? GetViewForPositionAndType (Recycler recycler, int position, int type);
		}

		public partial class RecycledViewPool : Java.Lang.Object
		{
			public void SetMaxRecycledViews (int viewType, int max) { }
		}

		public abstract partial class ItemAnimator : Java.Lang.Object { }

		public abstract partial class SmoothScroller : Java.Lang.Object
		{
			public int TargetPosition { get; set; } = NoPosition;
		}
	}

	public partial class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0, Vertical = 1;
		public LinearLayoutManager (Context? context) { }
		public LinearLayoutManager (Context? context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
		public LinearLayoutManager (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) { }
		protected LinearLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int Orientation { get; set; } = Vertical;
		public virtual bool ReverseLayout { get; set; }
		public virtual bool StackFromEnd { get; set; }
		public virtual bool SmoothScrollbarEnabled { get; set; }
		public virtual int InitialPrefetchItemCount { get; set; }
		/// <summary>
		/// These positions in this stub ignore scrolling: first 0, last ItemCount - 1, or -1 when
		/// empty. In AndroidX they come from the views on screen.
		/// </summary>
		public virtual int FindFirstVisibleItemPosition () => ItemCount > 0 ? 0 : RecyclerView.NoPosition;
		public virtual int FindFirstCompletelyVisibleItemPosition () => FindFirstVisibleItemPosition ();
		public virtual int FindLastVisibleItemPosition () => ItemCount - 1;
		public virtual int FindLastCompletelyVisibleItemPosition () => ItemCount - 1;
		public virtual void ScrollToPositionWithOffset (int position, int offset) { }
		public override bool CanScrollVertically () => Orientation == Vertical;
		public override bool CanScrollHorizontally () => Orientation == Horizontal;
		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams () => new RecyclerView.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
	}

	public partial class GridLayoutManager : LinearLayoutManager
	{
		public GridLayoutManager (Context? context, int spanCount) : base (context) { SpanCount = spanCount; }
		public GridLayoutManager (Context? context, int spanCount, int orientation, bool reverseLayout) : base (context, orientation, reverseLayout) { SpanCount = spanCount; }
		public virtual int SpanCount { get; set; }
		public virtual SpanSizeLookup? GetSpanSizeLookup () => lookup;
		SpanSizeLookup? lookup;
		public virtual void SetSpanSizeLookup (SpanSizeLookup? spanSizeLookup) => lookup = spanSizeLookup;
		public abstract partial class SpanSizeLookup : Java.Lang.Object
		{
			protected SpanSizeLookup () { }
			protected SpanSizeLookup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public abstract int GetSpanSize (int position);
			public virtual int GetSpanIndex (int position, int spanCount) => 0;
		}
	}

	public partial class DividerItemDecoration : RecyclerView.ItemDecoration
	{
		public const int Horizontal = 0, Vertical = 1;
		public DividerItemDecoration (Context? context, int orientation) { }
		public virtual void SetDrawable (Android.Graphics.Drawables.Drawable drawable) { }
	}

	public abstract partial class SnapHelper : RecyclerView.OnFlingListener
	{
		public virtual void AttachToRecyclerView (RecyclerView? recyclerView) { }
		public abstract int FindTargetSnapPosition (RecyclerView.LayoutManager? layoutManager, int velocityX, int velocityY);
		public abstract View? FindSnapView (RecyclerView.LayoutManager? layoutManager);
		public abstract int []? CalculateDistanceToFinalSnap (RecyclerView.LayoutManager layoutManager, View targetView);
	}

	public partial class LinearSnapHelper : SnapHelper
	{
		public override int FindTargetSnapPosition (RecyclerView.LayoutManager? layoutManager, int velocityX, int velocityY) => RecyclerView.NoPosition;
		public override View? FindSnapView (RecyclerView.LayoutManager? layoutManager) => null;
		public override int []? CalculateDistanceToFinalSnap (RecyclerView.LayoutManager layoutManager, View targetView) => new int [2];
	}

	public partial class PagerSnapHelper : LinearSnapHelper { }

	public partial class LinearSmoothScroller : RecyclerView.SmoothScroller
	{
		public const int SnapToStart = -1, SnapToEnd = 1, SnapToAny = 0;
		public LinearSmoothScroller (Context? context) { }
		protected virtual int VerticalSnapPreference => SnapToAny;
		protected virtual int HorizontalSnapPreference => SnapToAny;
		protected virtual float CalculateSpeedPerPixel (DisplayMetrics displayMetrics) => 25f / displayMetrics.DensityDpi;
	}
}

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView
	{
		public abstract partial class OnFlingListener : Java.Lang.Object
		{
			public abstract bool OnFling (int velocityX, int velocityY);
		}
	}

	public abstract partial class SnapHelper
	{
		public override bool OnFling (int velocityX, int velocityY) => false;
	}
}
