/*
 * Measures how much of the elapsed wall time some load section was open. BeginLoad and EndLoad
 * keep a nesting counter, so the load stopwatch runs only while at least one section is open.
 * Update, called periodically, divides the load time gained since its previous accepted call by
 * the wall time gained on the interval stopwatch. Each percentage feeds a moving average and a
 * maximum; Reset clears those statistics but not the stopwatch baselines.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace qualelia.Utilities.Diagnostics
{
    public class LoadMeasure
    {
        public LoadMeasure(int nrSamplesForMovingAverage = 100)
        {
            loadCalc = new MovingAverageCalculator(nrSamplesForMovingAverage);
            intervalTimer.Start();
        }

        public void BeginLoad() 
        {
            lock (loadLock)
            {
                // Only the first open section starts the stopwatch; nested begins just count.
                int begins = Interlocked.Increment(ref nrBegins);
                if (begins == 1)
                    loadTimer.Start();
            }
        }
        public void EndLoad()
        {
            lock (loadLock)
            {
                // An unmatched EndLoad would make the counter negative; it is put back to zero so
                // the next BeginLoad starts the timer again.
                int begins = Interlocked.Decrement(ref nrBegins);
                if (begins == 0)
                    loadTimer.Stop();
                else if (begins < 0)
                    nrBegins = 0;
            }
        }

        public void Update()
        {
            var currentTicks = loadTimer.Elapsed.Ticks;
            var load = (double)(currentTicks - prevLoadValue);
            var currentIntervalTicks = intervalTimer.Elapsed.Ticks;
            var divisor = (double)(currentIntervalTicks - prevIntervalValue);
            // Elapsed ticks are 100 ns units, so 2e6 is 0.2 s. A shorter interval returns without
            // moving the baselines, and its time is counted by the next call.
            if (divisor < 2e6)
                return;
            // Example: 1,000,000 load ticks over 4,000,000 interval ticks gives 25 percent.
            prevLoad = (float)((double)load * 100.0 / divisor);

            avgLoad = loadCalc.Add(prevLoad);
            if (prevLoad > maxLoad)
                maxLoad = prevLoad;

            prevIntervalValue = currentIntervalTicks;
            prevLoadValue = currentTicks;
        }

        /// <summary>
        /// The tick baselines stay, so the next Update still measures from the last accepted
        /// Update.
        /// </summary>
        public void Reset()
        {
            loadCalc.Clear();
            maxLoad = 0.0f;
            prevLoad = 0.0f;
            avgLoad = 0.0f;
        }

        public float ActualLoad { get => prevLoad; }
        public float MaxLoad { get => maxLoad; }
        public float AvgLoad { get => avgLoad; }


        readonly Stopwatch intervalTimer = new Stopwatch();
        long prevIntervalValue = 0L;

        readonly Stopwatch loadTimer = new Stopwatch();
        long prevLoadValue = 0L;

        float prevLoad = 0.0f;
        float maxLoad = 0.0f;
        float avgLoad = 0.0f;

        readonly MovingAverageCalculator loadCalc;

        int nrBegins = 0;
        readonly object loadLock = new object();
    }

    public class MovingAverageCalculator
    {
        private readonly float[] buffer;
        private int index;
        private int n;    /* n keeps track of how many values are in MA */
        private double sum; 

        public MovingAverageCalculator(int windowSize)
        {
            if (windowSize <= 0)
            {
                throw new ArgumentException("WindowSize must be larger than 0.");
            }

            this.buffer = new float[windowSize];
            this.index = 0;
            this.n = 0;
            this.sum = 0;
        }

        public float Add(float val)
        {
            // The slot about to be overwritten holds the oldest value, or zero while the window
            // fills. With window 3, adding 3, 6 and 9 gives 6; adding 12 then replaces 3, giving
            // 27 / 3 = 9.
            this.sum -= this.buffer[this.index];
            this.sum += val;
            this.buffer[this.index] = val;
            this.n = Math.Min(n + 1, this.buffer.Length);
            this.index = (this.index + 1 >= this.buffer.Length) ? 0 : this.index + 1 ;

            return (float)(this.sum / this.n);
        }

        public void Clear()
        {
            this.sum = 0;
            this.n = 0;
            this.index = 0;
            Array.Clear(this.buffer, 0, this.buffer.Length);
        }

    }
}
