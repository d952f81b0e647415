/*
 * Keeps a sliding time window of timestamped sizes and reports their rate per second on demand.
 * Add drops entries older than the window, then queues the new size with the current tick from the
 * shared stopwatch. The BitrateEx getter recomputes the rate only when something was added, reset
 * or expired since the last read. One spin lock guards all access, and the two queues stay in step
 * with one stamp per size.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace qualelia.CaptureCAM.Utility
{
    public class BitrateCalculator
    {
        /// <summary>
        /// Shared by every instance so all timestamps use the same monotonic tick scale.
        /// </summary>
        private static readonly System.Diagnostics.Stopwatch Watch;

        private readonly long span;
        private readonly BitRateEx bitRate = new BitRateEx();
        private bool added;
        private SpinLock spinLock;
        private readonly Queue<long> stamps;
        private readonly Queue<float> bytes;


        static BitrateCalculator()
        {
            Watch = System.Diagnostics.Stopwatch.StartNew();
        }

        public BitrateCalculator(TimeSpan span)
        {
            added = false;
            this.span = span.Ticks;
            // Stays NaN until a read finds something to compute.
            bitRate.Bps = float.NaN;
            spinLock = new SpinLock();
            bytes = new Queue<float>();
            stamps = new Queue<long>();
        }

        private void Update(bool calc)
        {
            long now, limit;
            now = Watch.Elapsed.Ticks;
            limit = now - span;

            while (stamps.Count > 0 && stamps.Peek() <= limit)
            {
                stamps.Dequeue();
                bytes.Dequeue();
                calc = true;
            }

            if (calc)
            {
                if (stamps.Count == 0)
                {
                    bitRate.Bps = 0;
                }
                else
                {
                    // With one entry the divisor is the whole window; with more it is the time
                    // since the oldest stamp. Example: entries summing 1000 whose oldest is 0.5 s
                    // old give 1000 * 10,000,000 / 5,000,000 = 2000 per second.
                    if (stamps.Count > 1)
                        limit = stamps.Peek();
                    float sum = 0;
                    foreach (var b in bytes)
                    {
                        sum += b;
                    }
                    // Stopwatch ticks are 100 ns, so 10,000,000 converts the per-tick rate to per
                    // second.
                    bitRate.Bps = sum * 10000000 / (now - limit);
                }
            }
        }

        public void Add(float byteSize)
        {
            bool locked = false;
            try
            {
                spinLock.Enter(ref locked);
                var now = Watch.Elapsed.Ticks;
                var limit = now - span;
                while (stamps.Count > 0 && stamps.Peek() <= limit)
                {
                    stamps.Dequeue();
                    bytes.Dequeue();
                }
                stamps.Enqueue(now);
                bytes.Enqueue(byteSize);
                added = true;
            }
            finally
            {
                if (locked)
                {
                    spinLock.Exit();
                }
            }
        }

        public void Reset()
        {
            bool locked = false;
            try
            {
                spinLock.Enter(ref locked);
                stamps.Clear();
                bytes.Clear();
                // Forces the next read to recompute, which reports 0 because the queues are empty.
                added = true;
            }
            finally
            {
                if (locked)
                {
                    spinLock.Exit();
                }
            }
        }

        public BitRateEx BitrateEx
        {
            get
            {
                bool locked = false;
                try
                {
                    spinLock.Enter(ref locked);
                    Update(added);
                    added = false;
                }
                finally
                {
                    if (locked)
                    {
                        spinLock.Exit();
                    }
                }

                return bitRate;
            }
        }

    }
}
