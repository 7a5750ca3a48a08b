// Small working replacement of Prism's event aggregator (Prism.Core is not served here):
// one event object per type, subscribers called in the order they subscribed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
        /// <summary>
        /// Subscribers are held by strong references in this stub, so they stay alive until
        /// unsubscribed, unlike Prism, whose default subscription keeps them only weakly.
        /// </summary>
        private readonly List<KeyValuePair<SubscriptionToken, Delegate>> _subscriptions = new List<KeyValuePair<SubscriptionToken, Delegate>>();

        protected SubscriptionToken InternalSubscribe(Delegate action)
        {
            var token = new SubscriptionToken();
            lock (_subscriptions)
                _subscriptions.Add(new KeyValuePair<SubscriptionToken, Delegate>(token, action));
            return token;
        }

        protected void InternalUnsubscribe(Delegate action)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => Equals(s.Value, action));
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Key == token);
        }

        protected void InternalPublish(params object[] arguments)
        {
            Delegate[] actions;
            lock (_subscriptions)
                actions = _subscriptions.Select(s => s.Value).ToArray();
            // DynamicInvoke wraps a subscriber's exception in a TargetInvocationException, unlike
            // Prism, which lets it surface as thrown.
            foreach (var action in actions)
                action.DynamicInvoke(arguments);
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => InternalSubscribe(action);
        public void Unsubscribe(Action action) => InternalUnsubscribe(action);
        public void Publish() => InternalPublish();
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => InternalSubscribe(action);
        public void Unsubscribe(Action<TPayload> action) => InternalUnsubscribe(action);
        public void Publish(TPayload payload) => InternalPublish(payload);
    }
}
