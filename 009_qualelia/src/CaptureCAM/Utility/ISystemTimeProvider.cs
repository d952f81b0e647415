using System;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// The clock TimestampCorrector reads: the current time as a CC timestamp (see CCTimeConverter).
    /// </summary>
    public interface ISystemTimeProvider
    {
        long GetCurrentTimeStamp();
    }

    public class SystemTimeProvider : ISystemTimeProvider
    {
        public long GetCurrentTimeStamp()
        {
            return CCTimeConverter.ConvertToTimestamp(DateTime.UtcNow);
        }
    }
}
