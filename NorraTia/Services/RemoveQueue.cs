/*
 * Extends Queue<T> with a RemoveAt that builds a new queue without one position and leaves the
 * original untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorraTia.Services
{
    public class RemoveQueue<T> : Queue<T>
    {
        public RemoveQueue() { }

        public RemoveQueue(int capacity) : base(capacity) { }

        public RemoveQueue<T> RemoveAt(int index)
        {
            // Max keeps the capacity at 0 for an empty queue instead of -1, which the Queue
            // constructor rejects. An index outside 0..Count-1 yields a full copy, and [a, b, c]
            // with index 1 gives [a, c].
            RemoveQueue<T> rqueue = new RemoveQueue<T>(Math.Max(this.Count - 1, 0));
            for (int i = 0; i < this.Count; i++)
            {
                if (i != index)
                    rqueue.Enqueue(this.ElementAt(i));
            }

            return rqueue;
        }
    }
}
