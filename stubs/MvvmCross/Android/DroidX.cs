// Stand-in for MvvmCross.DroidX (not served here): the bindable recycler view and its adapter (items source, template
// selector, view holders with their own binding contexts), the bindable swipe-refresh layout, and the Android colour
// conversion of MvvmCross.Plugin.Color.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
	public interface IMvxTemplateSelector
	{
		int ItemTemplateId { get; set; }
		int GetItemViewType(object forItemObject);
		int GetItemLayoutId(int fromViewType);
	}

	public class MvxDefaultTemplateSelector : IMvxTemplateSelector
	{
		public MvxDefaultTemplateSelector() { }
		public MvxDefaultTemplateSelector(int itemTemplateId) { ItemTemplateId = itemTemplateId; }
		public int ItemTemplateId { get; set; }
		public int GetItemViewType(object forItemObject) => 0;
		public int GetItemLayoutId(int fromViewType) => ItemTemplateId;
	}
}

namespace MvvmCross.DroidX.RecyclerView
{
	using MvvmCross.DroidX.RecyclerView.ItemTemplates;
	using ViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

	public interface IMvxRecyclerAdapter
	{
		IEnumerable ItemsSource { get; set; }
		IMvxTemplateSelector ItemTemplateSelector { get; set; }
		ICommand ItemClick { get; set; }
		ICommand ItemLongClick { get; set; }
		object GetItem(int viewPosition);
		int ItemCount { get; }
	}

	/// <summary>An adapter over ItemsSource: counts and types come from the items and the template selector; a holder
	/// is inflated from the item's template through a binding context of its own, bound to the item.</summary>
	public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
	{
		private IEnumerable _itemsSource;

		public MvxRecyclerAdapter() : this(null) { }

		public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
		{
			BindingContext = bindingContext;
		}

		protected MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		protected IMvxAndroidBindingContext BindingContext { get; }

		public IMvxTemplateSelector ItemTemplateSelector { get; set; } = new MvxDefaultTemplateSelector();
		public ICommand ItemClick { get; set; }
		public ICommand ItemLongClick { get; set; }

		public virtual IEnumerable ItemsSource
		{
			get => _itemsSource;
			set => SetItemsSource(value);
		}

		protected virtual void SetItemsSource(IEnumerable value)
		{
			if (ReferenceEquals(_itemsSource, value))
				return;
			if (_itemsSource is INotifyCollectionChanged old)
				old.CollectionChanged -= OnItemsSourceCollectionChanged;
			_itemsSource = value;
			if (_itemsSource is INotifyCollectionChanged added)
				added.CollectionChanged += OnItemsSourceCollectionChanged;
			NotifyDataSetChanged();
		}

		/// <summary>
		/// Every change redraws the whole list here; MvvmCross raises the matching item-range
		/// notifications.
		/// </summary>
		protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();

		public override int ItemCount
		{
			get
			{
				var count = 0;
				if (_itemsSource != null)
					foreach (var _ in _itemsSource) count++;
				return count;
			}
		}

		public virtual object GetItem(int viewPosition)
		{
			var i = 0;
			if (_itemsSource != null)
				foreach (var item in _itemsSource)
					if (i++ == viewPosition)
						return item;
			return null;
		}

		public override int GetItemViewType(int position) => ItemTemplateSelector.GetItemViewType(GetItem(position));

		public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
			return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext)
			{
				Click = ItemClick,
				LongClick = ItemLongClick,
				Id = viewType
			};
		}

		protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
			=> bindingContext.BindingInflate(ItemTemplateSelector.GetItemLayoutId(viewType), parent, false);

		public override void OnBindViewHolder(ViewHolder holder, int position)
		{
			if (holder is IMvxRecyclerViewHolder viewHolder)
				viewHolder.DataContext = GetItem(position);
		}
	}

	public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
	{
		object DataContext { get; set; }
		int Id { get; set; }
	}

	public class MvxRecyclerViewHolder : ViewHolder, IMvxRecyclerViewHolder
	{
		public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
		{
			BindingContext = context;
			// Only the click is wired here; MvvmCross also runs LongClick on a long press.
			itemView.Click += (s, e) => { if (Click?.CanExecute(DataContext) == true) Click.Execute(DataContext); };
		}

		public IMvxBindingContext BindingContext { get; set; }

		public object DataContext
		{
			get => BindingContext.DataContext;
			set => BindingContext.DataContext = value;
		}

		public int Id { get; set; }
		public ICommand Click { get; set; }
		public ICommand LongClick { get; set; }
	}

	public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
	{
		public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxRecyclerAdapter()) { }
		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new MvxRecyclerAdapter()) { }

		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
		{
			if (adapter != null)
				Adapter = adapter;
		}

		protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public IMvxRecyclerAdapter Adapter
		{
			get => GetAdapter() as IMvxRecyclerAdapter;
			set => SetAdapter(value as AndroidX.RecyclerView.Widget.RecyclerView.Adapter);
		}

		public IEnumerable ItemsSource
		{
			get => Adapter?.ItemsSource;
			set { if (Adapter != null) Adapter.ItemsSource = value; }
		}

		public int ItemTemplateId
		{
			get => Adapter?.ItemTemplateSelector?.ItemTemplateId ?? 0;
			set { if (Adapter?.ItemTemplateSelector != null) Adapter.ItemTemplateSelector.ItemTemplateId = value; }
		}

		public IMvxTemplateSelector ItemTemplateSelector
		{
			get => Adapter?.ItemTemplateSelector;
			set { if (Adapter != null) Adapter.ItemTemplateSelector = value; }
		}

		public ICommand ItemClick
		{
			get => Adapter?.ItemClick;
			set { if (Adapter != null) Adapter.ItemClick = value; }
		}

		public ICommand ItemLongClick
		{
			get => Adapter?.ItemLongClick;
			set { if (Adapter != null) Adapter.ItemLongClick = value; }
		}
	}
}

namespace MvvmCross.DroidX
{
	/// <summary>Pulling down runs RefreshCommand.</summary>
	public class MvxSwipeRefreshLayout : AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout
	{
		public MvxSwipeRefreshLayout(Context context) : this(context, null) { }

		public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Refresh += (s, e) => { if (RefreshCommand?.CanExecute(null) == true) RefreshCommand.Execute(null); };
		}

		protected MvxSwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public ICommand RefreshCommand { get; set; }
	}
}

namespace MvvmCross.Plugin.Color.Platforms.Android
{
	public static class MvxColorExtensions
	{
		public static global::Android.Graphics.Color ToNativeColor(this System.Drawing.Color color)
			=> new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
	}
}
