// Stand-in for MvvmCross (not served here): event subscriptions that do not keep the handler's owner alive.
// The subscription object must be kept (and disposed to unsubscribe).
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace MvvmCross.WeakSubscription
{
    /// <summary>Subscribes its own handler to the source event and forwards to the target through a weak reference.</summary>
    public class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable where TSource : class
    {
        private readonly WeakReference<TSource> _source;
        private readonly EventInfo _event;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Delegate _ourHandler;
        private bool _subscribed;

        public MvxWeakEventSubscription(TSource source, string eventName, Delegate targetEventHandler)
        {
            _source = new WeakReference<TSource>(source);
            _event = typeof(TSource).GetEvent(eventName) ?? throw new ArgumentException($"Event {eventName} not found on {typeof(TSource).Name}");
            // A static handler (null target) is accepted and always called here; MvvmCross throws
            // ArgumentException for static methods.
            _target = targetEventHandler.Target == null ? null : new WeakReference(targetEventHandler.Target);
            _method = targetEventHandler.Method;
            var forward = GetType().GetMethod(nameof(OnSourceEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            _ourHandler = forward.CreateDelegate(_event.EventHandlerType, this);
            _event.AddEventHandler(source, _ourHandler);
            _subscribed = true;
        }

        protected void OnSourceEvent(object sender, TEventArgs e)
        {
            if (_target == null)
            {
                _method.Invoke(null, new[] { sender, (object)e });
                return;
            }
            var target = _target.Target;
            if (target != null)
                _method.Invoke(target, new[] { sender, (object)e });
            else
                Dispose();
        }

        public void Dispose()
        {
            if (!_subscribed)
                return;
            _subscribed = false;
            if (_source.TryGetTarget(out var source))
                _event.RemoveEventHandler(source, _ourHandler);
        }
    }

    public class MvxNotifyPropertyChangedEventSubscription : MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs>
    {
        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
            : base(source, nameof(INotifyPropertyChanged.PropertyChanged), handler) { }
    }

    /// <summary>Forwards only the changes of one property (or of all, for an empty name).</summary>
    public class MvxNamedNotifyPropertyChangedEventSubscription<T> : IDisposable
    {
        private readonly MvxNotifyPropertyChangedEventSubscription _inner;
        private readonly string _propertyName;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        public MvxNamedNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, Expression<Func<T>> property,
            EventHandler<PropertyChangedEventArgs> handler)
        {
            _propertyName = ((MemberExpression)property.Body).Member.Name;
            _target = handler.Target == null ? null : new WeakReference(handler.Target);
            _method = handler.Method;
            _inner = new MvxNotifyPropertyChangedEventSubscription(source, OnChanged);
        }

        private void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _propertyName)
                return;
            var target = _target?.Target;
            if (_target == null || target != null)
                _method.Invoke(target, new[] { sender, e });
            else
                Dispose();
        }

        public void Dispose() => _inner.Dispose();
    }

    public class MvxNotifyCollectionChangedEventSubscription : MvxWeakEventSubscription<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
    {
        public MvxNotifyCollectionChangedEventSubscription(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
            : base(source, nameof(INotifyCollectionChanged.CollectionChanged), handler) { }
    }

    public class MvxCanExecuteChangedEventSubscription : MvxWeakEventSubscription<ICommand, EventArgs>
    {
        public MvxCanExecuteChangedEventSubscription(ICommand source, EventHandler<EventArgs> handler)
            : base(source, nameof(ICommand.CanExecuteChanged), handler) { }
    }

    public static class MvxWeakSubscriptionExtensions
    {
        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source,
            EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);

        public static MvxNamedNotifyPropertyChangedEventSubscription<T> WeakSubscribe<T>(this INotifyPropertyChanged source,
            Expression<Func<T>> property, EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNamedNotifyPropertyChangedEventSubscription<T>(source, property, eventHandler);

        public static MvxNotifyCollectionChangedEventSubscription WeakSubscribe(this INotifyCollectionChanged source,
            EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
            => new MvxNotifyCollectionChangedEventSubscription(source, eventHandler);

        public static MvxCanExecuteChangedEventSubscription WeakSubscribe(this ICommand source, EventHandler<EventArgs> eventHandler)
            => new MvxCanExecuteChangedEventSubscription(source, eventHandler);

        public static MvxWeakEventSubscription<TSource, TEventArgs> WeakSubscribe<TSource, TEventArgs>(this TSource source,
            string eventName, EventHandler<TEventArgs> eventHandler) where TSource : class
            => new MvxWeakEventSubscription<TSource, TEventArgs>(source, eventName, eventHandler);
    }
}
