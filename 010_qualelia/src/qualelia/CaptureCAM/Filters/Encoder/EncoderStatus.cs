/*
 * Plain data holder for one snapshot of an encoder's progress: a timestamp, frame counts, averaged
 * throughput, a status code with a message, and the encoder type.
 */
using qualelia.Capture.Encoders;

namespace qualelia.CaptureCAM.Filters.Encoder
{
    public class EncoderStatus
    {
        public enum StatusCode
        {
            Initializing,
            Running,
            Stopped,
            Error,
	        Queued,
        }

        public ulong CurrentTimestamp;
        public int ReceivedFramesCount;
        public int ProcessedFramesCount;
        public double AvgProcessedFramesPerSecond;
        public double AvgProcessedBytesPerSecond;
        public string StatusMessage;
        public StatusCode Code;
        public EncoderType EncType;
    }
}
