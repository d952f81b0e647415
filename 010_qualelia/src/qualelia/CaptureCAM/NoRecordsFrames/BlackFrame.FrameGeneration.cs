using qualelia.CaptureCAM.Data;

namespace qualelia.CaptureCAM.NoRecordsFrames
{
    partial class BlackFrame
    {
        /// <summary>
        /// Appends one frame of the black GOP (type 1 = I, 2 = P); it carries no data, the black bitstream was the
        /// native muxer's.
        /// </summary>
        unsafe private void GenerateBlackFrame(long start, long stop, short* pFrameIndex, int frameType, short innerCounter)
        {
            alFrames.Add(new NoRecordsFrameInfo
            {
                BeginTime = start,
                EndTime = stop,
                FrameType = frameType == 1 ? FrameType.I : FrameType.P,
                KeyFrame = frameType == 1,
                FrameIndex = (*pFrameIndex)++,
                TimeChanged = innerCounter == 0,
            });
        }
    }
}
