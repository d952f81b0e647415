/*
 * A shared buffer that several registered readers ("views") consume at their own pace. Each view
 * id maps to its read index into one list, and every public member takes viewLock around the list
 * and the index map. Items are added at the end. An item is removed from the front only once every
 * registered view has read past it, and the indices are then shifted down to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace qualelia.Capture.MachineVision
{
    public class MultipleViewQueue<T>
    {
        /// <summary>
        /// Maps view id to that view's next read position in queue; the smallest value is always
        /// the oldest item some view still needs.
        /// </summary>
        private Dictionary<int, int> views;
        private object viewLock;
        private List<T> queue;

        public bool IsEmpty
        {
            get
            {
                return (queue.Count <= 0);
            }
        }

        public MultipleViewQueue()
        {
            views = new Dictionary<int, int>();
            viewLock = new object();
            queue = new List<T>();
        }

        /// <summary>
        /// A new view starts at index 0, so it sees every item still buffered, not only items
        /// enqueued later; a duplicate id returns false and leaves the existing index unchanged.
        /// </summary>
        public bool Register(int id)
        {
            lock (viewLock)
            {
                if (views.ContainsKey(id))
                    return false;
                views.Add(id, 0);
                return true;
            }
        }
        public void Unregister(int id)
        {
            lock (viewLock)
            {
                if (!views.ContainsKey(id))
                    return;
                views.Remove(id);
                // Dropping the slowest view can leave no index at 0, so items that only it still
                // needed are trimmed here.
                UpdateIndices();
            }
        }
        public void Enqueue(T val)
        {
            lock (viewLock)
            {
                queue.Add(val);
            }
        }
        public void Enqueue(List<T> values)
        {
            if (values == null || values.Count <= 0)
                return;

            lock (viewLock)
            {
                foreach (T val in values)
                    queue.Add(val);
            }
        }
        public T Dequeue(int id)
        {
            int ind = -1;
            lock (viewLock)
            {
                if (!views.TryGetValue(id, out ind))
                    throw new Exception(String.Format(
                        "MultipleViewQueue Dequeue View with ID <<{0}>> could not be found", id));
                // A view that has read everything gets an exception rather than a default value;
                // callers can check Count(id) first.
                if (ind >= queue.Count)
                    throw new IndexOutOfRangeException();

                T result = queue[ind];
                views[id]++;
                // Example: views A=0, B=1 and A dequeues; A becomes 1, no index is 0, so item 0 is
                // removed and both indices drop to 0.
                UpdateIndices();
                return result;
            }
        }
        public List<T> DequeueAll(int id)
        {
            int ind = -1;
            List<T> results = new List<T>();
            lock (viewLock)
            {
                if (!views.TryGetValue(id, out ind))
                    throw new Exception(String.Format(
                        "MultipleViewQueue DequeueAll View with ID <<{0}>> could not be found", id));
                if (ind < queue.Count)
                    results = queue.GetRange(ind, queue.Count - ind);
                // Moves this view to the end even when nothing was returned, so its next read
                // starts with items enqueued later.
                views[id] = queue.Count;
                UpdateIndices();
            }
            return results;
        }
        public int Count(int id)
        {
            int ind = -1;
            lock (viewLock)
            {
                if (!views.TryGetValue(id, out ind))
                {
                    // -1 marks an unknown view, distinct from 0 for a view that is fully caught
                    // up.
                    return -1;
                }
                return queue.Count - ind;
            }
        }
        private void UpdateIndices()
        {
            // Stops once any view is at 0 or none is registered, so with no views the queue only
            // grows.
            while (views.Count > 0 && !views.ContainsValue(0))
            {
                queue.RemoveAt(0);
                //make sure to copy the keys into a list
                //otherwise we get an Collection-Changed-Exception
                foreach (int id in views.Keys.ToList())
                    views[id]--;
            }
        }

        public void Clear()
        {
            lock (viewLock)
            {
                // Rewinds every view to 0 together with emptying the list, keeping all indices
                // valid for the now empty queue.
                foreach (int id in views.Keys.ToList())
                    views[id] = 0;
                queue.Clear();
            }
        }
    }
}
