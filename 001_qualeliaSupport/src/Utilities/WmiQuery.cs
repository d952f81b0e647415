/*
 * Runs one WMI query at construction and exposes the results as an enumerable that owns both the
 * searcher and the result collection. Each enumerator records every object it hands out through
 * Current and disposes all of them when it is disposed, so a foreach cleans up the returned
 * management objects. The query object itself must be disposed separately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;

namespace qualelia.Support.Utilities
{
    class WmiQuery : IDisposable, IEnumerable<ManagementBaseObject>
    {
        ManagementObjectSearcher? searcher;
        ManagementObjectCollection? collection;

        internal WmiQuery(string scope, string queryString)
        {
            try 
            { 
                searcher = new ManagementObjectSearcher(scope, queryString);
                collection = searcher.Get();
            }
            catch (Exception ex)
            {
                // Releases whatever was created before the failure, then passes the exception on
                // to the caller.
                Dispose();
                // Exception doesn't seem necessary to be logged here. Callers should be doing that.
                throw ex;
            }
        }

        /// <summary>
        /// A second call does nothing, since both fields are set to null.
        /// </summary>
        public void Dispose()
        {
            if (collection != null)
            {
                collection.Dispose();
                collection = null;
            }
            if (searcher != null)
            {
                searcher.Dispose();
                searcher = null;
            }
        }

        public IEnumerator<ManagementBaseObject> GetEnumerator()
        {
            return new WmiQueryEnumerator(collection!);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        class WmiQueryEnumerator : IEnumerator<ManagementBaseObject>
        {
            ManagementObjectCollection.ManagementObjectEnumerator? enumerator;
            List<ManagementBaseObject>? objects;

            public ManagementBaseObject Current 
            {
                get
                {
                    // Every read of Current is recorded for disposal, so objects taken from it
                    // must not be used after the enumerator is disposed.
                    var obj = enumerator?.Current;
                    if (obj != null)
                        objects!.Add(obj);
                    return obj!;
                }
            }

            object IEnumerator.Current => Current;

            internal WmiQueryEnumerator(ManagementObjectCollection collection)
            {
                // A null collection leaves the enumerator null, so MoveNext returns false and the
                // sequence is empty.
                enumerator = collection?.GetEnumerator();
                objects = new List<ManagementBaseObject>();
            }

            public void Dispose()
            {
                if (objects != null)
                {
                    foreach (var obj in objects)
                        obj.Dispose();
                    objects = null;
                }
                if (enumerator != null)
                {
                    enumerator.Dispose();
                    enumerator = null;
                }
            }

            public bool MoveNext()
            {
                return enumerator?.MoveNext() ?? false;
            }

            public void Reset()
            {
                enumerator?.Reset();
            }
        }
    }
}
