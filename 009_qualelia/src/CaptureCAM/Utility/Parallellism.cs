using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace qualelia.CaptureCAM.Utility
{
    public static class Parallellism
    {
        private const double MinDelayMilliSeconds = 100;

        /// <summary>
        /// Enables to run await on an existing instance without performance loss
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="result"></param>
        /// <returns></returns>
        public static Task<T> GetCompletedTask<T>(T result)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
            tcs.SetResult(result);
            return tcs.Task;
        }

        /// <summary>
        /// Enables to delay a thread for milliseconds without blocking the calling thread.
        /// This is an alternative to Thread.Sleep(X) which does block the calling thread.
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static Task Delay(double milliseconds)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            if (milliseconds <= 0)
            {
                tcs.TrySetResult(true);
                return tcs.Task;
            }

            System.Timers.Timer dummyTimer = new System.Timers.Timer();

            dummyTimer.Elapsed += (obj, args) =>
            {
                tcs.TrySetResult(true);
                dummyTimer.Dispose();
            };

            dummyTimer.Interval = milliseconds;
            //Gets or sets a value indicating whether the Timer raises the Elapsed event only once 
            //(true) or repeatedly (false). The default is false.
            dummyTimer.AutoReset = false;

            dummyTimer.Start();

            return tcs.Task;
        }

        /// <summary>
        /// Delay which chops up the delay in steps of MinDelayMilliSeconds and restarts the timer 
        /// until there is a cancellation request or the delay has finished.
        /// The reason for delay chopping is that a cancellation requested during a long delay 
        /// is noticed within MinDelayMilliSeconds instead of only at the end of the whole delay.
        /// A delay of -1 waits until cancellation is requested.
        /// </summary>
        /// <param name="milliseconds">The milliseconds to delay</param>
        /// <param name="ct">Cancellation token</param>
        /// <returns></returns>
        public static Task Delay(double milliseconds, CancellationToken ct)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            if (milliseconds <= 0 && milliseconds != -1 || ct.IsCancellationRequested)
            {
                tcs.TrySetResult(true);
                return tcs.Task;
            }

            System.Timers.Timer timer = new System.Timers.Timer
            {
                Interval = milliseconds > 0 && milliseconds < MinDelayMilliSeconds ? milliseconds : MinDelayMilliSeconds,
                AutoReset = false,
            };

            double remainingTime = milliseconds < MinDelayMilliSeconds && milliseconds != -1 ? 0 : milliseconds;

            timer.Elapsed += (obj, args) =>
            {
                if (ct.IsCancellationRequested)
                {
                    tcs.TrySetResult(false);
                    timer.Dispose();
                    return;
                }

                if (remainingTime > 0)
                {
                    remainingTime -= MinDelayMilliSeconds;
                    if (remainingTime > 0)
                    {
                        if (remainingTime < MinDelayMilliSeconds)
                        {
                            // for the last delay don't exceeed the remaining time delay
                            timer.Interval = remainingTime;
                            remainingTime = 0;
                        }
                        timer.Start();
                        return;
                    }
                }

                if (remainingTime == -1)
                {
                    timer.Start();
                    return;
                }

                tcs.TrySetResult(true);
                timer.Dispose();
            };
            timer.Start();
            return tcs.Task;
        }
    }
}
