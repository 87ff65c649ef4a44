using System;
using System.Collections.Generic;

namespace Utilities.Device
{
    /// <summary>
    /// An event that subscribers in other processes can register with over .NET Remoting. Handlers
    /// are called with a null sender, since the raising object cannot travel to every client, and
    /// a subscriber that can no longer be called (its process is gone) is dropped.
    /// </summary>
    public class RemotingFriendlyEvent<T> : MarshalByRefObject where T : EventArgs
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(RemotingFriendlyEvent<T>)));

        private readonly List<EventHandler<T>> handlers = new List<EventHandler<T>>();

        public void Register(EventHandler<T> handler)
        {
            lock (handlers)
            {
                handlers.Add(handler);
            }
        }

        public void Unregister(EventHandler<T> handler)
        {
            lock (handlers)
            {
                handlers.Remove(handler);
            }
        }

        /// <summary>
        /// Calls every registered handler in turn with <paramref name="e"/>.
        /// </summary>
        public void Signal(object sender, T e)
        {
            EventHandler<T>[] current;
            lock (handlers)
            {
                current = handlers.ToArray();
            }

            foreach (var handler in current)
            {
                try
                {
                    handler(null, e);
                }
                catch (Exception ex)
                {
                    Log.Warn($"Dropping {typeof(T).Name} subscriber that failed: {ex.Message}");
                    Unregister(handler);
                }
            }
        }

        /// <summary>
        /// Lives as long as the process that publishes it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
