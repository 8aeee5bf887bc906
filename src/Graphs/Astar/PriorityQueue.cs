/*
 * Priority queue built on a SortedDictionary of FIFO queues. Dequeue takes from the smallest key
 * by the dictionary's comparer, and values with equal priority come out in insertion order.
 */
using System.Linq;
using System.Collections.Generic;

namespace elbeRo.Graphs.Astar
{
    class PriorityQueue<P, V>
    {
        private SortedDictionary<P, Queue<V>> list 
            = new SortedDictionary<P, Queue<V>>();

        /// <summary>
        /// A bucket is created per priority on first use and removed once emptied, so this is true
        /// only when no values remain.
        /// </summary>
        public bool IsEmpty
        {
            get { return list.Count == 0; }
        }

        public void Enqueue(P priority, V value)
        {
            Queue<V> queue;
            if (!list.TryGetValue(priority, out queue))
            {
                queue = new Queue<V>();
                list.Add(priority, queue);
            }
            queue.Enqueue(value);
        }

        public V Dequeue()
        {
            // will throw if there isn't any first element!
            var pair = list.First();
            var v = pair.Value.Dequeue();

            if (pair.Value.Count == 0) // nothing left of the top priority.
                list.Remove(pair.Key);
            return v;
        }
    }
}
