// Stand-in for Prism.Events (Prism library, not served): PubSubEvent calling its subscribers on Publish, and the aggregator holding one event per type.
namespace Prism.Events
{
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
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                    _events[typeof(TEventType)] = existing = new TEventType();
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<Delegate> _subscriptions = new();

        protected void InternalSubscribe(Delegate action)
        {
            lock (_subscriptions) _subscriptions.Add(action);
        }

        protected void InternalPublish(params object[] arguments)
        {
            Delegate[] actions;
            lock (_subscriptions) actions = _subscriptions.ToArray();
            foreach (var action in actions) action.DynamicInvoke(arguments);
        }
    }

    public class PubSubEvent : EventBase
    {
        public void Subscribe(Action action) => InternalSubscribe(action);

        /// <summary>
        /// The keepSubscriberReferenceAlive flag is ignored, so every subscriber is held by a
        /// strong reference. Prism holds subscribers weakly unless this flag is true.
        /// </summary>
        public void Subscribe(Action action, bool keepSubscriberReferenceAlive) => InternalSubscribe(action);

        public void Publish() => InternalPublish();
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action) => InternalSubscribe(action);

        public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => InternalSubscribe(action);

        public void Publish(TPayload payload) => InternalPublish(payload);
    }
}
