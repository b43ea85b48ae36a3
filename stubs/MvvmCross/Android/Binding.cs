// Stand-in for MvvmCross.Platforms.Android.Binding (not served here): Android binding contexts inflate layouts through
// the host's inflater and hold the data context; with no binding engine, layout bindings are not applied. Target
// bindings and frame controls are the shapes the project's own bindings and controls build on.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
	public interface IMvxLayoutInflaterHolder
	{
		LayoutInflater LayoutInflater { get; }
	}

	public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
	{
		public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater) { LayoutInflater = layoutInflater; }
		public LayoutInflater LayoutInflater { get; }
	}

	public interface IMvxAndroidBindingContext : IMvxBindingContext
	{
		IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
		View BindingInflate(int resourceId, ViewGroup viewGroup);
		View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToGroup);
	}

	public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
	{
		private readonly Context _context;

		public MvxAndroidBindingContext(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null) : base(source)
		{
			_context = context;
			LayoutInflaterHolder = layoutInflaterHolder;
		}

		public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

		public virtual View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

		public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToGroup)
			=> (LayoutInflaterHolder?.LayoutInflater ?? new LayoutInflater(_context)).Inflate(resourceId, viewGroup, attachToGroup);
	}

	public static class MvxAndroidBindingContextHelpers
	{
		/// <summary>
		/// Always null in this stub; MvvmCross gives the context that is inflating a layout at the
		/// time.
		/// </summary>
		public static IMvxAndroidBindingContext Current() => null;
	}
}

namespace MvvmCross.Platforms.Android.Binding.ResourceHelpers
{
	public interface IMvxAndroidBindingResource
	{
		int BindingTagUnique { get; }
	}
}

namespace MvvmCross.Platforms.Android.Binding.Extensions
{
	using MvvmCross.Platforms.Android.Binding.BindingContext;

	public static class MvxAndroidBindingContextOwnerExtensions
	{
		public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
			=> ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);
	}
}

namespace MvvmCross.Platforms.Android.Binding
{
	public static class MvxAndroidBindingConstants
	{
		public const string BindingAttributeName = "MvxBind";
	}
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
	public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
	{
		protected MvxAndroidTargetBinding(object target) : base(target) { }
	}

	public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxAndroidTargetBinding where TTarget : class
	{
		protected MvxAndroidTargetBinding(TTarget target) : base(target) { }

		protected new TTarget Target => (TTarget)base.Target;

		public override Type TargetType => typeof(TValue);

		protected sealed override void SetValueImpl(object target, object value) => SetValueImpl((TTarget)target, (TValue)value);

		protected abstract void SetValueImpl(TTarget target, TValue value);
	}
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
	using MvvmCross.Platforms.Android.Binding.BindingContext;

	/// <summary>A frame whose content is inflated through its own binding context; OnContentSet runs when content is set.</summary>
	public class MvxFrameControl : FrameLayout, IMvxBindingContextOwner
	{
		private readonly int _templateId;
		private View _content;
		private object _cachedDataContext;
		private IMvxAndroidBindingContext _bindingContext;

		public MvxFrameControl(Context context, IAttributeSet attrs) : this(0, context, attrs) { }

		public MvxFrameControl(int templateId, Context context, IAttributeSet attrs) : base(context, attrs)
		{
			_templateId = templateId;
			_bindingContext = new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(new LayoutInflater(context)));
		}

		protected MvxFrameControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			_bindingContext = new MvxAndroidBindingContext(Context, new MvxSimpleLayoutInflaterHolder(new LayoutInflater(Context)));
		}

		public IMvxAndroidBindingContext AndroidBindingContext => _bindingContext;

		public IMvxBindingContext BindingContext
		{
			get => _bindingContext;
			set => throw new NotImplementedException("BindingContext is readonly in the frame control");
		}

		public object DataContext
		{
			get => _bindingContext.DataContext;
			set
			{
				_cachedDataContext = value;
				_bindingContext.DataContext = value;
			}
		}

		protected View Content
		{
			get => _content;
			set
			{
				_content = value;
				OnContentSet();
			}
		}

		protected virtual void OnContentSet() { }

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			if (_content == null && _templateId != 0)
				Content = _bindingContext.BindingInflate(_templateId, this);
		}
	}
}
