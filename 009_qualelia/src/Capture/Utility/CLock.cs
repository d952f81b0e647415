/*
 * Wraps Monitor enter and exit for one object so a lock can be held for the scope of a using block
 * and released or re-acquired inside it. isLocked records whether this instance currently holds
 * the monitor. Unlock, Lock and both TryLock overloads return at once when the state already
 * matches, and Dispose exits only when the lock is held, so an early Unlock followed by Dispose
 * does not exit twice.
 */
using System;
using System.Threading;

namespace qualelia.Capture.Utility
{
    public class CLock : IDisposable
    {
        private readonly object lockedObject;
        private bool isLocked;

        public CLock(object obj)
        {
            lockedObject = obj;
            Monitor.Enter(lockedObject);
            isLocked = true;
        }

        /// <summary>
        /// With bLock false the instance starts unlocked; Lock or TryLock must acquire it before
        /// the guarded work.
        /// </summary>
        public CLock(object obj, bool bLock)
        {
            lockedObject = obj;
            if (bLock)
            {
                Monitor.Enter(lockedObject);
                isLocked = true;
            }
            else
                isLocked = false;
        }

        public void Dispose()
        {
            if (isLocked)
            {
                Monitor.Exit(lockedObject);
                isLocked = false;
            }
            GC.SuppressFinalize(this);
        }

        public void Unlock()
        {
            if (!isLocked)
                return;
            Monitor.Exit(lockedObject);
            isLocked = false;
        }

        public void Lock()
        {
            if (isLocked)
                return;
            Monitor.Enter(lockedObject);
            isLocked = true;
        }

        /// <summary>
        /// Returns true without re-entering when already held, and false when another thread holds
        /// the monitor.
        /// </summary>
        public bool TryLock()
        {
            if (isLocked)
                return true;
            if (Monitor.TryEnter(lockedObject))
                isLocked = true;
            return isLocked;
        }

        /// <summary>
        /// Waits at most timeToWait for the monitor; on timeout, isLocked stays false and the
        /// result is false.
        /// </summary>
        public bool TryLock(TimeSpan timeToWait)
        {
            if (isLocked)
                return true;
            if (Monitor.TryEnter(lockedObject, timeToWait))
                isLocked = true;
            return isLocked;
        }
    }
}
