// Stand-in for Prism 4's event aggregator (Microsoft.Practices.Prism.Events, not served): events are published
// synchronously on the publisher's thread.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        /// <summary>
        /// The one instance of the event type, created on first request.
        /// </summary>
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase found;
                if (!_events.TryGetValue(typeof(TEventType), out found))
                {
                    _events[typeof(TEventType)] = found = new TEventType();
                }

                return (TEventType)found;
            }
        }
    }

    public abstract class EventBase
    {
    }

    /// <summary>
    /// An event whose subscribers receive a payload of TPayload.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        public void Unsubscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }

            foreach (var subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
