// Stand-in for MvvmCross data binding (not served here): the cross-platform binding types the project names.
// Binding is view-side (host) work: target bindings can be registered and set, fluent binding sets are accepted
// and do nothing, but for a list bound to a target's ItemsSource, which follows the data context's list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}

namespace MvvmCross.Binding.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}

namespace MvvmCross.Binding.Extensions
{
    public static class MvxBindingExtensions
    {
        public static bool ConvertToBoolean(object result) => result switch
        {
            null => false,
            bool b => b,
            string s => !string.IsNullOrEmpty(s),
            IConvertible c => c.ToDouble(null) != 0,
            _ => true
        };
    }

    public static class MvxEnumerableExtensions
    {
        public static int Count(this IEnumerable items)
        {
            if (items is ICollection collection)
                return collection.Count;
            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
                count++;
            return count;
        }

    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    using MvvmCross.Binding;

    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value) { Value = value; }
        public object Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        private readonly WeakReference _target;

        protected MvxTargetBinding(object target)
        {
            _target = new WeakReference(target);
        }

        protected object Target => _target.Target;

        public abstract Type TargetType { get; }
        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        public abstract void SetValue(object value);
        public virtual void SubscribeToEvents() { }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        protected virtual void FireValueChanged(object newValue) => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing) { }
    }

    /// <summary>Sets the value on the target while suppressing the echo back to the source.</summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        private bool _isUpdatingTarget;

        protected MvxConvertingTargetBinding(object target) : base(target) { }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null)
                return;
            _isUpdatingTarget = true;
            try { SetValueImpl(target, value); }
            finally { _isUpdatingTarget = false; }
        }

        protected abstract void SetValueImpl(object target, object value);

        protected override void FireValueChanged(object newValue)
        {
            if (!_isUpdatingTarget)
                base.FireValueChanged(newValue);
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    using MvvmCross.Binding.Bindings.Target;

    public interface IMvxPluginTargetBindingFactory
    {
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<IMvxPluginTargetBindingFactory> _factories = new List<IMvxPluginTargetBindingFactory>();

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory) => _factories.Add(factory);

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            for (var i = _factories.Count - 1; i >= 0; i--)
                if (_factories[i].TryCreateBinding(target, targetName, out binding))
                    return true;
            binding = null;
            return false;
        }
    }

    /// <summary>Creates a target binding for a named custom property of TTarget.</summary>
    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        private readonly string _targetFakePropertyName;
        private readonly Func<TTarget, IMvxTargetBinding> _targetBindingCreator;

        public MvxCustomBindingFactory(string targetFakePropertyName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            _targetFakePropertyName = targetFakePropertyName;
            _targetBindingCreator = targetBindingCreator;
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = target is TTarget typed && targetName == _targetFakePropertyName ? _targetBindingCreator(typed) : null;
            return binding != null;
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    using MvvmCross.Base;
    using MvvmCross.Binding;

    public interface IMvxBindingContext : IMvxDataConsumer, IDisposable
    {
        event EventHandler DataContextChanged;
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                // This only raises the event here; MvvmCross also passes the new data context on
                // to each of its bindings.
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal readonly List<Action> Unbind = new List<Action>();

        public virtual void ClearAllBindings() { Unbind.ForEach(a => a()); Unbind.Clear(); }

        public void Dispose() => ClearAllBindings();
    }

    /// <summary>The one binding applied: a target's ItemsSource takes the source's list, now and at each change of it.</summary>
    static class MvxItemsSourceBinding
    {
        public static void Apply(IMvxBindingContextOwner owner, object target, LambdaExpression targetProperty, LambdaExpression sourceProperty)
        {
            static Expression Body(LambdaExpression e) => e?.Body is UnaryExpression u ? u.Operand : e?.Body;
            var property = (Body(targetProperty) as MemberExpression)?.Member as PropertyInfo;
            var context = owner?.BindingContext as MvxBindingContext;
            // Only an ItemsSource target fed from a member of an INotifyPropertyChanged data
            // context present at Apply is bound; MvvmCross binds any property and rebinds when the
            // data context changes.
            if (property?.Name != "ItemsSource" || !(Body(sourceProperty) is MemberExpression path) || !(context?.DataContext is INotifyPropertyChanged source))
                return;
            var read = sourceProperty.Compile();
            void Set() => property.SetValue(target, read.DynamicInvoke(source));
            PropertyChangedEventHandler changed = (s, e) => { if (e.PropertyName == path.Member.Name) Set(); };
            source.PropertyChanged += changed;
            context.Unbind.Add(() => source.PropertyChanged -= changed);
            Set();
        }
    }

    public class MvxTaskBasedBindingContext : MvxBindingContext
    {
    }

    /// <summary>Collects fluent binding descriptions; Apply applies those MvxItemsSourceBinding takes, the rest do nothing.</summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly List<Action> _bindings = new List<Action>();

        internal MvxFluentBindingDescriptionSet(IMvxBindingContextOwner owner) { _owner = owner; }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
        {
            var binding = new MvxFluentBindingDescription<TTarget, TSource>();
            _bindings.Add(() => MvxItemsSourceBinding.Apply(_owner, target, binding.TargetProperty, binding.SourceProperty));
            return binding;
        }

        public void Apply() => _bindings.ForEach(b => b());
    }

    public class MvxFluentBindingDescription<TTarget, TSource> where TTarget : class
    {
        internal LambdaExpression TargetProperty, SourceProperty;
        /// <summary>
        /// The string forms are ignored here, so a binding named only by strings does nothing,
        /// while MvvmCross binds by name.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName) => this;
        public MvxFluentBindingDescription<TTarget, TSource> For<TTargetProperty>(Expression<Func<TTarget, TTargetProperty>> targetProperty) { TargetProperty = targetProperty; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath) => this;
        public MvxFluentBindingDescription<TTarget, TSource> To<TSourceProperty>(Expression<Func<TSource, TSourceProperty>> sourceProperty) { SourceProperty = sourceProperty; return this; }
        /// <summary>
        /// Converters and modes are ignored here, while MvvmCross applies them.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null) => this;
        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode) => this;
        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => this;
        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() => this;
        public MvxFluentBindingDescription<TTarget, TSource> OneTime() => this;
    }

    /// <summary>A binding of one target (fluent form); Apply applies it if MvxItemsSourceBinding takes it, else does nothing.</summary>
    public class MvxFluentBindingDescription<TTarget> where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private LambdaExpression _targetProperty, _sourceProperty;

        internal MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target) { _owner = owner; _target = target; }

        /// <summary>
        /// As in the two-type form, string names, converters and modes are ignored here.
        /// </summary>
        public MvxFluentBindingDescription<TTarget> For(string targetPropertyName) => this;
        public MvxFluentBindingDescription<TTarget> For(Expression<Func<TTarget, object>> targetProperty) { _targetProperty = targetProperty; return this; }
        public MvxFluentBindingDescription<TTarget> To(string sourcePropertyPath) => this;
        public MvxFluentBindingDescription<TTarget> To<TSource>(Expression<Func<TSource, object>> sourceProperty) { _sourceProperty = sourceProperty; return this; }
        public MvxFluentBindingDescription<TTarget> WithConversion(string converterName, object converterParameter = null) => this;
        public MvxFluentBindingDescription<TTarget> Mode(MvxBindingMode mode) => this;
        public MvxFluentBindingDescription<TTarget> OneWay() => this;
        public MvxFluentBindingDescription<TTarget> TwoWay() => this;
        public MvxFluentBindingDescription<TTarget> OneTime() => this;
        public void Apply() => MvxItemsSourceBinding.Apply(_owner, _target, _targetProperty, _sourceProperty);
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescription<TOwner> CreateBinding<TOwner>(this TOwner owner)
            where TOwner : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescription<TOwner>(owner, owner);

        public static MvxFluentBindingDescription<TTarget> CreateBinding<TTarget>(this IMvxBindingContextOwner owner, TTarget target)
            where TTarget : class
            => new MvxFluentBindingDescription<TTarget>(owner, target);

        /// <summary>
        /// Empty here, while MvvmCross removes the bindings of that target.
        /// </summary>
        public static void ClearBindings(this IMvxBindingContextOwner owner, object target) { }

        public static void ClearAllBindings(this IMvxBindingContextOwner owner) => owner.BindingContext?.ClearAllBindings();

        public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
            where TTarget : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescriptionSet<TTarget, TSource>(target);
    }
}
