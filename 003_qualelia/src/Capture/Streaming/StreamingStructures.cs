/*
 * Shared limits and direction constants for messages in the streaming exchange.
 */
namespace qualelia.Capture.Streaming
{
    
    // messages between qualelia Capture and qualelia CaptureCAM
    public static class StreamingStructures
    {
        public const int CC_DIR_FWD = 1;
        public const int CC_DIR_REV = -1;
        public const int CC_SEARCH_BEFORE = 0;
        public const int CC_SEARCH_AFTER = 1;

        /// <summary>
        /// 32 * 1024 - 96 gives 32672 bytes of live payload per message.
        /// </summary>
        public const int CC_LIVE_MAX_DATASIZE = 32 * 1024 - 96;
        public const int CC_MAX_FRAME_SIZE = 10 * 1024 * 1024;
    }
}
