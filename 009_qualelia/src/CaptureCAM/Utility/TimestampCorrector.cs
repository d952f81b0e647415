/*
 * Replaces each camera frame timestamp with one on the system clock that keeps the camera's
 * spacing between frames. Reinitialize must run before the first CorrectTimestamp. After it, the
 * first two frames get the plain system time, and the second also fixes the reference camera
 * interval. Later frames get the camera time times the rate coefficient plus an offset averaged
 * over about five seconds of frames. SkipFrame and CorrectTimestamp both move the last system time
 * forward, and that value is used to spot system clock jumps.
 */
using System;
using System.Globalization;
using qualelia.Logging;
using Level = qualelia.Logging.Level;
using qualeliaLogger = qualelia.Logging.qualeliaLogger;

namespace qualelia.CaptureCAM.Utility
{
    public class TimestampCorrector
    {
        private readonly string cameraName;

        private readonly ISystemTimeProvider systemTimeProvider;

        public long LastKeyFrameTimeStamp { get; private set; }
        public long PreviousSystemTimeStamp { get; private set; }

        private bool bFirstFrame;
        /// <summary>
        /// Scales camera time into system time; 1.0 means both clocks run at the same rate.
        /// </summary>
        private double dVideoClockRateCoeffCameraToSystem;

        private double dAvgOffset; // offset for frame #0
        private long lPrevCameraTimeStamp; // previous camera time stamp

        private long lBaseOffsetFrames;  // long frame offset between first frame and frame #0
        private long lOffsetCounter; // counter to calculate average over several frames
        private int iAvgWindow; // size of averaging window 
        private long[] arrOffsetsSystem;  // system offsets for frame #0 (not corrected)

        public TimestampCorrector(string cameraName, ISystemTimeProvider systemTimeProvider)
        {
            this.cameraName = cameraName;
            this.systemTimeProvider = systemTimeProvider;
        }
        
        public void Reinitialize(long frameDuration)
        {
            Reinitialize(frameDuration, 1.0);
        }
        
        public void Reinitialize(long frameDuration, double videoClockRateCoeffCameraToSystem)
        {
            bFirstFrame = true;
            LastKeyFrameTimeStamp = 0L;
            dVideoClockRateCoeffCameraToSystem = videoClockRateCoeffCameraToSystem;
            dAvgOffset = 0.0;
            PreviousSystemTimeStamp = 0L;
            lPrevCameraTimeStamp = 0L;
            lBaseOffsetFrames = 0L;
            lOffsetCounter = 0;    
            // The averaging window covers 5s, hence
            // iAvgWindow = 5s / frame_duration.
            iAvgWindow = (int)(5 * 1000L / (frameDuration / 10000L));
            arrOffsetsSystem = new long[iAvgWindow];
        }

        public void SkipFrame()
        {
            // Only moves the last system time forward, so the gap left by skipped frames does not
            // look like a clock jump on the next CorrectTimestamp; the averaging state is left
            // untouched.
            PreviousSystemTimeStamp = systemTimeProvider.GetCurrentTimeStamp();
        }

        /// <summary>
        /// Returns true on the first frame after Reinitialize and whenever the system clock went
        /// backwards or jumped more than 100,000,000 ticks (10 s) since the last frame or skip. A
        /// negative stamp coming in or going out is only logged, never rejected.
        /// </summary>
        public bool CorrectTimestamp(long inFrameTimeStamp, bool isKeyFrame, out long outFrameTimeStamp)
        {
            if (inFrameTimeStamp < 0)
            {
                qualeliaLogger.Log(Level.Exception, cameraName + ": Negative incoming time stamp");
            }
            bool bChanged = bFirstFrame;

            long timeNow = systemTimeProvider.GetCurrentTimeStamp();
            long systemTimeDiff = timeNow - PreviousSystemTimeStamp;
            // The first call after construction compares against 0, so it always counts as a jump
            // and is logged.
            if (systemTimeDiff <0 || systemTimeDiff > 10 * 10 * 1000L * 1000L)
            {
                qualeliaLogger.Log(Level.Info, cameraName + ": " + Properties.Resources.SystemTimeChanged);
                bChanged = true;
            }

            // The plain system time is the result for the first two frames; correction only starts
            // with the third.
            outFrameTimeStamp = timeNow;
            if (!bFirstFrame)
            {
                // On the second frame, the camera interval since the first becomes the reference
                // interval. The first offset sample (system time minus scaled camera time) seeds
                // both the average and slot 0 of the window.
                if (lOffsetCounter == 1)
                {
                    // correct time stamp of first frame
                    lBaseOffsetFrames = inFrameTimeStamp - lPrevCameraTimeStamp;
                    dAvgOffset = timeNow - (long)(inFrameTimeStamp * dVideoClockRateCoeffCameraToSystem);
                    arrOffsetsSystem[0] = (long)dAvgOffset;
                }
                else if (lOffsetCounter > 1)
                {
                    // How far this frame's camera interval strays from the reference; for example,
                    // a reference of 400000 and an interval of 400100 give 100, which is taken off
                    // the camera stamp before the offset sample is formed.
                    long currentBaseOffset = inFrameTimeStamp - lPrevCameraTimeStamp - lBaseOffsetFrames;
                    long currentFrameTimeStampSystem = timeNow - (long)((inFrameTimeStamp - currentBaseOffset) * dVideoClockRateCoeffCameraToSystem);

                    // update average offset
                    if (lOffsetCounter <= iAvgWindow)
                    {
                        // Until the window is full this is a plain running mean; for example, at
                        // counter 3 the new average is (old × 2 + sample) / 3.
                        dAvgOffset = (dAvgOffset * (lOffsetCounter - 1) + currentFrameTimeStampSystem) / lOffsetCounter;
                    }
                    else
                    {
                        // Once the window is full, the oldest sample, kept in the slot this sample
                        // is about to overwrite, is swapped out of the mean, giving a sliding
                        // average over the last iAvgWindow frames.
                        dAvgOffset += (currentFrameTimeStampSystem - arrOffsetsSystem[(lOffsetCounter - 1) % iAvgWindow]) / (double)iAvgWindow;
                    }

                    // Frame counter n stores its sample in slot (n − 1) mod window, so once the
                    // window is full each sample replaces the one from exactly iAvgWindow frames
                    // earlier.
                    arrOffsetsSystem[(lOffsetCounter - 1) % iAvgWindow] = currentFrameTimeStampSystem;
                    // The averaged offset sets where the result sits on the system clock, and the
                    // scaled camera time sets the spacing between frames.
                    outFrameTimeStamp = (long)(dAvgOffset + inFrameTimeStamp * dVideoClockRateCoeffCameraToSystem);
                }
            }
            else
            {
                bFirstFrame = false;
            }

            // Logs frame data according to the debug setting: for every frame, or only for key
            // frames.
            if (ServerDebugSettings.Instance.DebugTimestampCorrectionMode == ServerDebugSettings.DebugMode.AllFrames ||
                (ServerDebugSettings.Instance.DebugTimestampCorrectionMode == ServerDebugSettings.DebugMode.KeyFramesOnly && isKeyFrame) ||
                lPrevCameraTimeStamp + 1 == outFrameTimeStamp) // frame skipped
            {
                LogFrameData(inFrameTimeStamp, outFrameTimeStamp, timeNow, isKeyFrame);
            }

            // These updates run for every frame, the first included, so the counter equals the
            // number of frames since Reinitialize.
            lOffsetCounter++;
            lPrevCameraTimeStamp = inFrameTimeStamp;
            PreviousSystemTimeStamp = timeNow;

            if (isKeyFrame)
            {
                LastKeyFrameTimeStamp = outFrameTimeStamp;
            }

            if (outFrameTimeStamp < 0)
            {
                qualeliaLogger.Log(Level.Exception, cameraName + ": Negative time stamp after correction");
            }

            return bChanged;
        }

        private void LogFrameData(long inFrameTimeStamp, long outFrameTimeStamp, long currentSystemTimeStamp, bool isKeyFrame)
        {
            try
            {
                qualeliaLogger.DebugFormat("TS correction '{0}': avg offset='{1}'; sys='{2}'; corrected='{3}'; cam='{4}'; diff='{5}'; keyframe='{6}'", cameraName, Convert.ToInt64(dAvgOffset).ToString(),
                                                                                                                                                    CCTimeConverter.ConvertToLocal(currentSystemTimeStamp).ToString(@"dd/MM/yy HH:mm:ss.fff", CultureInfo.InvariantCulture),
                                                                                                                                                    CCTimeConverter.ConvertToLocal(outFrameTimeStamp).ToString(@"dd/MM/yy HH:mm:ss.fff", CultureInfo.InvariantCulture),
                                                                                                                                                    CCTimeConverter.ConvertToLocal(inFrameTimeStamp).ToString(@"dd/MM/yy HH:mm:ss.fff", CultureInfo.InvariantCulture),
                                                                                                                                                    TimeSpan.FromTicks(outFrameTimeStamp - currentSystemTimeStamp).ToString(), isKeyFrame.ToString());
            }
            catch(Exception exc)
            {
                qualeliaLogger.Log(exc);
            }
        }
    }
}
