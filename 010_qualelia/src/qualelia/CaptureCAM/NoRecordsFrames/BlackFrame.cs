/*
 * Builds and steps through black-frame entries, kept as NoRecordsFrameInfo in a list.
 * GenerateBlackFramesGOP walks a time range one frame duration at a time, passing 1 for its first
 * GenerateBlackFrame call and 2 for the rest, with a counter that starts at 0. Callers advance
 * with NextFrame and read each entry through Current. Disposing hands every non-null pointer
 * buffer to Module1.ker, nulls it and empties the list.
 */
using System;
using qualelia.CaptureCAM.Data;
using System.Collections.Generic;

namespace qualelia.CaptureCAM.NoRecordsFrames
{
    partial class BlackFrame : IDisposable
    {
        static short BLACK_FRAMES_GOP_SIZE = 30 ;
        unsafe private byte* pData;
		unsafe private byte* pPFrameData;
		private int sizeOfData;
		private int blocksTotal;
		private VideoCodingType vCoding;
		unsafe private byte* blackGop;
		unsafe private uint* framesOffsets;
		private NoRecordsFrameInfo currentNoRecFrameInfo;
		private List<NoRecordsFrameInfo> alFrames;
		private int iCurrentFrameInList;
		private int innerFramesCounter;

        public BlackFrame()
        {
            unsafe
            {
                sizeOfData = 0;
                blocksTotal = 0;
                alFrames = new List<NoRecordsFrameInfo>();
                // -1 means NextFrame has not run since the list was built or cleared; the next
                // call moves to entry 0.
                iCurrentFrameInList = -1;
                innerFramesCounter = 0;
            }
        }

        unsafe private void generalCleanUp()
        {
            if(pData != null) global::Module1.ker(pData);
			pData = null ;

            if (pPFrameData != null) global::Module1.ker(pPFrameData);
			pPFrameData = null ;

            if (blackGop != null) global::Module1.ker(blackGop);
			blackGop = null ;

            if (framesOffsets != null) global::Module1.ker(framesOffsets);
			framesOffsets = null ;

            alFrames.Clear();
		}

		public bool NextFrame()
		{
            if (alFrames.Count > 0)
            {
                if (iCurrentFrameInList == -1)
                {
                    iCurrentFrameInList = 0;
                }
                else
                {
                    // With three entries, calls return true at indexes 0, 1 and 2, then false with
                    // the index and Current left on the last entry.
                    if (iCurrentFrameInList >= alFrames.Count - 1) return false;
                    else iCurrentFrameInList++;
                }

                currentNoRecFrameInfo = alFrames[iCurrentFrameInList];

                return true;
            }
            return false;
        }

		public void Clear()
		{
			// Current keeps the entry it last pointed to, and the pointer buffers are not freed
			// here.
			alFrames.Clear();
			iCurrentFrameInList = -1;
		}
		
        public NoRecordsFrameInfo Current
        {
            get
            {
                return currentNoRecFrameInfo;
            }
        }

        unsafe private void GenerateBlackFramesGOP(long* pStartTime, /* in* of 100 nanosecond*/
                                                   long endTime,     /* exclusive of 100 nanosecond*/
                                                   long llFrameDuration,
                                                   short* pFrameIndex)
        {
            // The first frame is always generated, even when the start is already at or past
            // endTime.
            innerFramesCounter = 0;

            GenerateBlackFrame(*pStartTime,
                               *pStartTime + llFrameDuration,
                               pFrameIndex,
                               1,
                               (short)0);

            *pStartTime += llFrameDuration;

            // endTime is exclusive: start 0, end 1000000 and duration 400000 give frames at 0,
            // 400000 and 800000 with counters 0, 1 and 2, leaving *pStartTime at 1200000.
            if (*pStartTime < endTime)
            {
                do
                {
                    GenerateBlackFrame(*pStartTime,
                                       *pStartTime + llFrameDuration,
                                       pFrameIndex,
                                       2,
                                       (short)(++innerFramesCounter));

                    *pStartTime += llFrameDuration;
                } while (*pStartTime < endTime);
            }
        }

        private bool isH264orAVC1()
        {
            // True only when vCoding is H264.
            if (vCoding == VideoCodingType.H264) return true;
            return false;
        }

        private bool isH265orHEVC()
        {
            if (vCoding == VideoCodingType.H265) return true;
            return false;
        }

        #region IDisposable Members

        protected virtual void Dispose(bool fDisposing)
        {
            // Only the disposing path frees the buffers and empties the list; with false nothing
            // happens.
            if (fDisposing)
                generalCleanUp();
        }

        // Dispose() calls Dispose(true) 
        public void Dispose()
        {
            Dispose(true);

            // Take yourself off the Finalization queue // to prevent finalization code for this object// from executing a second time.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
