/*
 * Plain data holder for one frame's start and stop times, first-frame flag, frame types and
 * message.
 */
using System;
using qualelia.CaptureCAM.Data;

namespace qualelia.CaptureCAM.Filters
{
    internal class FrameInfo
    {
        public long Start;
        public long Stop;
        public bool IsFirstFrame;
        public FrameType Type;
        public NoRecordsType NoRecordsType;
        public string Message;
    }
}
