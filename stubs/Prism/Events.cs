// Stand-in for Prism.Events (Prism library, not served): EventAggregator handing out one PubSubEvent per type.
namespace Prism.Events
{
    public enum ThreadOption { PublisherThread, UIThread, BackgroundThread }

    public class SubscriptionToken
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var e))
                    _events[typeof(TEventType)] = e = new TEventType();
                return (TEventType)e;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<(SubscriptionToken Token, Delegate Action)> _subscriptions = new();

        protected SubscriptionToken InternalSubscribe(Delegate action)
        {
            var token = new SubscriptionToken();
            lock (_subscriptions) _subscriptions.Add((token, action));
            return token;
        }

        protected void InternalUnsubscribe(Delegate action)
        {
            lock (_subscriptions) _subscriptions.RemoveAll(s => s.Action.Equals(action));
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions) _subscriptions.RemoveAll(s => s.Token == token);
        }

        protected void InternalPublish(params object[] arguments)
        {
            Delegate[] actions;
            lock (_subscriptions) actions = _subscriptions.Select(s => s.Action).ToArray();
            foreach (var action in actions) action.DynamicInvoke(arguments);
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => InternalSubscribe(action);

        public SubscriptionToken Subscribe(Action action, bool keepSubscriberReferenceAlive) => InternalSubscribe(action);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption) => InternalSubscribe(action);

        public void Unsubscribe(Action action) => InternalUnsubscribe(action);

        public void Publish() => InternalPublish();
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => InternalSubscribe(action);

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => InternalSubscribe(action);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => InternalSubscribe(action);

        public void Unsubscribe(Action<TPayload> action) => InternalUnsubscribe(action);

        public void Publish(TPayload payload) => InternalPublish(payload);
    }
}
