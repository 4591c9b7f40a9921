using System;
using System.Collections.Generic;
using System.Threading;

namespace KOWatch
{
    /// <summary>
    /// Thread-safe FIFO of objects. With a capacity the oldest entry gives way to a new one, so a
    /// producer never waits. Abort wakes every waiting Dequeue with null; the queue stays usable.
    /// </summary>
    public class BlockingQueue
    {
        private Queue<object> queue = new Queue<object>();
        private int capacity;
        private int aborts = 0;

        public BlockingQueue() : this(Int32.MaxValue)
        {
        }

        public BlockingQueue(int _capacity)
        {
            capacity = _capacity;
        }

        public void Enqueue(object _item)
        {
            lock (queue)
            {
                if (queue.Count >= capacity)
                {
                    queue.Dequeue();
                }
                queue.Enqueue(_item);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// Waits up to _timeout for an entry; null when the wait runs out or Abort is called.
        /// </summary>
        public object Dequeue(TimeSpan _timeout)
        {
            lock (queue)
            {
                int abortsAtStart = aborts;
                DateTime end = DateTime.Now + _timeout;
                while (queue.Count == 0)
                {
                    TimeSpan left = end - DateTime.Now;
                    if (abortsAtStart != aborts || left <= TimeSpan.Zero)
                    {
                        return null;
                    }
                    Monitor.Wait(queue, left);
                }
                return queue.Dequeue();
            }
        }

        public void Clear()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        public void Abort()
        {
            lock (queue)
            {
                aborts++;
                Monitor.PulseAll(queue);
            }
        }
    }
}
