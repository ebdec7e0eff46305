// Stand-in for MvvmCross (working replacement): Messenger plugin, a publish/subscribe hub with weak or strong subscriptions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger.Subscriptions;

namespace MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// Disposing the token unsubscribes. A weak subscription lives as long as its token is referenced.
    /// </summary>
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

        public Guid Id { get; private set; }

        public void Dispose()
        {
            _disposeMe();
        }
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

        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;

        void Publish(MvxMessage message);
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Dictionary<Guid, MvxSubscription>> _subscriptions =
            new Dictionary<Type, Dictionary<Guid, MvxSubscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            return AddSubscription(deliveryAction, reference, tag, action => action());
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            return AddSubscription(deliveryAction, reference, tag, action =>
            {
                IMvxMainThreadDispatcher dispatcher;
                if (Mvx.TryResolve(out dispatcher))
                    dispatcher.RequestMainThreadAction(action);
                else
                    action();
            });
        }

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            return AddSubscription(deliveryAction, reference, tag, action => Task.Run(action));
        }

        private MvxSubscriptionToken AddSubscription<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, Action<Action> deliver)
            where TMessage : MvxMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            var subscription = new MvxSubscription(tag, deliver, reference == MvxReference.Strong,
                (Action<MvxMessage>)(message => deliveryAction((TMessage)message)), deliveryAction);
            lock (_lock)
            {
                Dictionary<Guid, MvxSubscription> byId;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out byId))
                    _subscriptions[typeof(TMessage)] = byId = new Dictionary<Guid, MvxSubscription>();
                // Unlike MvvmCross, this stub publishes no MvxSubscriberChangeMessage when a
                // subscription is added or removed.
                byId[subscription.Id] = subscription;
            }
            return new MvxSubscriptionToken(subscription.Id, () => Unsubscribe(typeof(TMessage), subscription.Id), subscription.Keeper);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
        {
            if (mvxSubscriptionId != null)
                Unsubscribe(typeof(TMessage), mvxSubscriptionId.Id);
        }

        private void Unsubscribe(Type messageType, Guid id)
        {
            lock (_lock)
            {
                Dictionary<Guid, MvxSubscription> byId;
                if (_subscriptions.TryGetValue(messageType, out byId))
                    byId.Remove(id);
            }
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            lock (_lock)
            {
                Dictionary<Guid, MvxSubscription> byId;
                return _subscriptions.TryGetValue(typeof(TMessage), out byId) && byId.Values.Any(s => s.IsAlive);
            }
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            Publish(message, typeof(TMessage));
        }

        public void Publish(MvxMessage message)
        {
            Publish(message, message.GetType());
        }

        /// <summary>
        /// Delivers to the subscribers of the message's type; dead weak subscriptions are dropped.
        /// </summary>
        private void Publish(MvxMessage message, Type messageType)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            List<MvxSubscription> toNotify;
            lock (_lock)
            {
                Dictionary<Guid, MvxSubscription> byId;
                if (!_subscriptions.TryGetValue(messageType, out byId))
                    return;
                foreach (var dead in byId.Where(p => !p.Value.IsAlive).Select(p => p.Key).ToList())
                    byId.Remove(dead);
                toNotify = byId.Values.ToList();
            }
            foreach (var subscription in toNotify)
                subscription.Invoke(message);
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>())
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }
    }
}

namespace MvvmCross.Plugins.Messenger.Subscriptions
{
    /// <summary>
    /// A strong subscription holds its action; a weak one holds it through a WeakReference while the
    /// token (Keeper) keeps it alive.
    /// </summary>
    public class MvxSubscription
    {
        private readonly Action<Action> _deliver;
        private readonly Action<MvxMessage> _strongAction;
        private readonly WeakReference<Action<MvxMessage>> _weakAction;

        public MvxSubscription(string tag, Action<Action> deliver, bool strong, Action<MvxMessage> action, object originalAction)
        {
            Id = Guid.NewGuid();
            Tag = tag;
            _deliver = deliver;
            if (strong)
                _strongAction = action;
            else
                _weakAction = new WeakReference<Action<MvxMessage>>(action);
            Keeper = new object[] { action, originalAction };
        }

        public Guid Id { get; private set; }
        public string Tag { get; private set; }
        public object Keeper { get; private set; }

        public bool IsAlive
        {
            get
            {
                Action<MvxMessage> action;
                return _strongAction != null || _weakAction.TryGetTarget(out action);
            }
        }

        public void Invoke(MvxMessage message)
        {
            var action = _strongAction;
            if (action == null && !_weakAction.TryGetTarget(out action))
                return;
            _deliver(() => action(message));
        }
    }
}
