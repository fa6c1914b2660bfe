// Stand-in for the SmartThreadPool library (Amib.Threading.SmartThreadPool): a pool of at most maxThreads
// background threads working through a queue of work items; a thread ends after idleTimeout ms without work.
// The pool runs from construction on; Start() is accepted as well. Shutdown() drops queued items and lets
// the threads end after their current item. An exception in a work item ends that item only.
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    public delegate object WorkItemCallback(object state);

    public class SmartThreadPool
    {
        private readonly int idleTimeout;
        private readonly int maxThreads;
        private readonly Queue<KeyValuePair<WorkItemCallback, object>> queue = new Queue<KeyValuePair<WorkItemCallback, object>>();
        private int threads;
        private int idleThreads;
        private bool shutdown;

        public SmartThreadPool(int idleTimeout, int maxThreads, int minThreads)
        {
            this.idleTimeout = idleTimeout;
            this.maxThreads = maxThreads;
        }

        public void Start()
        {
        }

        public void QueueWorkItem(WorkItemCallback callback)
        {
            QueueWorkItem(callback, null);
        }

        public void QueueWorkItem(WorkItemCallback callback, object state)
        {
            lock (queue)
            {
                if (shutdown)
                    return;
                queue.Enqueue(new KeyValuePair<WorkItemCallback, object>(callback, state));
                if (idleThreads > 0)
                {
                    Monitor.Pulse(queue);
                }
                else if (threads < maxThreads)
                {
                    threads++;
                    Thread thread = new Thread(Work);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        public void Shutdown()
        {
            lock (queue)
            {
                shutdown = true;
                queue.Clear();
                Monitor.PulseAll(queue);
            }
        }

        private void Work()
        {
            while (true)
            {
                KeyValuePair<WorkItemCallback, object> item;
                lock (queue)
                {
                    while (queue.Count == 0)
                    {
                        if (shutdown)
                        {
                            threads--;
                            return;
                        }
                        idleThreads++;
                        bool signalled = Monitor.Wait(queue, idleTimeout);
                        idleThreads--;
                        if (!signalled && queue.Count == 0)
                        {
                            threads--;
                            return;
                        }
                    }
                    item = queue.Dequeue();
                }
                try
                {
                    item.Key(item.Value);
                }
                catch (System.Exception)
                {
                    // As in the library, an exception ends the work item, not the pool thread.
                }
            }
        }
    }
}
