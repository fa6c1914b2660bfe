// Stand-in for the workbench's messaging service (Fenvevo.Core.Services.Messaging): named global events.
// Handlers are registered by event name; FireEvent calls them on the caller's thread, FireAsynchronizedEvent
// on a thread-pool thread (handlers marshal to the UI thread themselves).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Fenvevo.Core.Services.Messaging
{
    public delegate void GlobalEventHandler(object sender, GlobalEventArgs e);

    /// <summary>Arguments of a global event: its name and named values.</summary>
    public class GlobalEventArgs : EventArgs
    {
        private readonly Hashtable values = new Hashtable();

        public GlobalEventArgs(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; private set; }

        public string EventType
        {
            get { return EventName; }
        }

        /// <summary>The named values themselves.</summary>
        public Hashtable GetProperties()
        {
            return values;
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }
    }

    public interface IEventManager
    {
        void AddHandler(string eventName, GlobalEventHandler handler);

        void RemoveHandler(string eventName, GlobalEventHandler handler);

        void FireEvent(string eventName, object sender, GlobalEventArgs e);

        void FireAsynchronizedEvent(string eventName, object sender, GlobalEventArgs e);
    }

    public static class EventManagerFactory
    {
        private static readonly EventManager manager = new EventManager();

        public static IEventManager GetEventManager()
        {
            return manager;
        }
    }

    internal class EventManager : IEventManager
    {
        private readonly Dictionary<string, GlobalEventHandler> handlers = new Dictionary<string, GlobalEventHandler>();

        public void AddHandler(string eventName, GlobalEventHandler handler)
        {
            lock (handlers)
            {
                GlobalEventHandler current;
                handlers.TryGetValue(eventName, out current);
                handlers[eventName] = current + handler;
            }
        }

        public void RemoveHandler(string eventName, GlobalEventHandler handler)
        {
            lock (handlers)
            {
                GlobalEventHandler current;
                if (handlers.TryGetValue(eventName, out current))
                    handlers[eventName] = current - handler;
            }
        }

        public void FireEvent(string eventName, object sender, GlobalEventArgs e)
        {
            GlobalEventHandler handler;
            lock (handlers)
                handlers.TryGetValue(eventName, out handler);
            if (handler != null)
                handler(sender, e);
        }

        public void FireAsynchronizedEvent(string eventName, object sender, GlobalEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(delegate { FireEvent(eventName, sender, e); });
        }
    }
}
