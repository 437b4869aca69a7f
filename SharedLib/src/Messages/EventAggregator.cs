using System;
using System.Collections.Generic;

namespace SharedLib.Messages
{
    /// <summary>
    /// Passes messages (EinwirkungenChangedEvent, ApplicationClosingEvent, ...) from the sender to
    /// every handler subscribed to the message type, in the order of subscription.
    /// </summary>
    public class EventAggregator
    {
        public static EventAggregator Instance { get; } = new EventAggregator();

        private readonly Dictionary<Type, List<Delegate>> abonnenten = new Dictionary<Type, List<Delegate>>();

        public void Subscribe<T>(Action<T> handler)
        {
            if (!abonnenten.TryGetValue(typeof(T), out List<Delegate> liste))
            {
                liste = new List<Delegate>();
                abonnenten[typeof(T)] = liste;
            }
            liste.Add(handler);
        }

        public void Publish<T>(T nachricht)
        {
            if (abonnenten.TryGetValue(typeof(T), out List<Delegate> liste))
            {
                foreach (Action<T> handler in liste)
                {
                    handler(nachricht);
                }
            }
        }
    }
}
