// Stand-in for MvvmCross's Messenger plugin (not served here): publish/subscribe of MvxMessage.
// A weak subscription lives as long as its token (the token holds the action); disposing the token unsubscribes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _disposeMe;
        private readonly object[] _dependentObjects;

        public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
        {
            Id = id;
            _disposeMe = disposeMe;
            _dependentObjects = dependentObjects;
        }

        public Guid Id { get; }

        public void Dispose() => _disposeMe();
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;

        bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
        void Publish(MvxMessage message);
        void Publish(MvxMessage message, Type messageType);

        void RequestPurge(Type messageType);
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private enum Delivery { PublisherThread, MainThread, ThreadPool }

        private sealed class Subscription
        {
            public Guid Id;
            public string Tag;
            public Delivery Delivery;
            public Action<object> Strong;
            public WeakReference<Action<object>> Weak;

            public Action<object> Action => Strong ?? (Weak.TryGetTarget(out var action) ? action : null);
        }

        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.PublisherThread);

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.MainThread);

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.ThreadPool);

        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, Delivery delivery)
            where TMessage : MvxMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            // Subscribing and unsubscribing publish no MvxSubscriberChangeMessage in this stub,
            // unlike MvvmCross's MvxMessengerHub, which announces each change in subscribers.
            Action<object> action = message => deliveryAction((TMessage)message);
            var subscription = new Subscription { Id = Guid.NewGuid(), Tag = tag, Delivery = delivery };
            if (reference == MvxReference.Strong)
                subscription.Strong = action;
            else
                subscription.Weak = new WeakReference<Action<object>>(action);
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var forType))
                    _subscriptions[typeof(TMessage)] = forType = new Dictionary<Guid, Subscription>();
                forType[subscription.Id] = subscription;
            }
            // The token keeps the wrapped action (and so a weak subscription) alive.
            return new MvxSubscriptionToken(subscription.Id, () => Remove(typeof(TMessage), subscription.Id), action, deliveryAction);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
        {
            if (mvxSubscriptionId != null)
                Remove(typeof(TMessage), mvxSubscriptionId.Id);
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_subscriptions)
                if (_subscriptions.TryGetValue(messageType, out var forType))
                    forType.Remove(id);
        }

        private List<Subscription> Live(Type messageType)
        {
            lock (_subscriptions)
                return _subscriptions.TryGetValue(messageType, out var forType)
                    ? forType.Values.Where(s => s.Action != null).ToList()
                    : new List<Subscription>();
        }

        public bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage
            => Live(typeof(TMessage)).Any(s => s.Tag == tag);

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage => Publish(message, typeof(TMessage));

        public void Publish(MvxMessage message) => Publish(message, message.GetType());

        /// <summary>Delivers to every live subscriber of messageType, each on the thread it asked for.</summary>
        public void Publish(MvxMessage message, Type messageType)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            foreach (var subscription in Live(messageType))
            {
                var action = subscription.Action;
                if (action == null)
                    continue;
                switch (subscription.Delivery)
                {
                    case Delivery.MainThread:
                        var dispatcher = Mvx.IoCProvider.TryResolve(out IMvxMainThreadAsyncDispatcher d) ? d : new MvxMainThreadAsyncDispatcher();
                        dispatcher.ExecuteOnMainThreadAsync(() => action(message));
                        break;
                    case Delivery.ThreadPool:
                        Task.Run(() => action(message));
                        break;
                    default:
                        action(message);
                        break;
                }
            }
            RequestPurge(messageType);
        }

        public void RequestPurge(Type messageType)
        {
            lock (_subscriptions)
                if (_subscriptions.TryGetValue(messageType, out var forType))
                    foreach (var dead in forType.Values.Where(s => s.Action == null).Select(s => s.Id).ToList())
                        forType.Remove(dead);
        }
    }
}
