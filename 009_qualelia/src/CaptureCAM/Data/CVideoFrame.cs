/*
 * A reference-counted video frame whose payload is a slice of a byte array: bytes DataOffset up to
 * DataOffset + MaxDataSize belong to the frame, and the first DataSize of them are in use. A frame
 * starts with one reference. When Release drops the count to zero, a pooled frame is handed back
 * to its pool and an unpooled frame drops its array.
 */
using System;
using System.Threading;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.Data
{
    public class CVideoFrame
    {
        public Int64 Begin;
        public Int64 End;
        public Int64 KeyFrame;
        public bool TimeChanged;
        public int DataSize; //in bytes
        public int MaxDataSize;
        public int DataOffset;
        /// <summary>
        /// Owning pool and the buffer pool the slice came from; both are null for frames built
        /// around their own array.
        /// </summary>
        internal IVideoFramePool pool;
        internal CBufferPool subPool;
        public FrameType Type;
        public Int32 FrameIndex;
        public byte[] Data;
        protected Int32 refCount;

        public CVideoFrame(Int64 begin, Int64 end, FrameType type)
        {
            DataSize = 0;
            Data = null;
            refCount = 1;
            Begin = begin;
            End = end;
            Type = type;
        }

        /// <summary>
        /// Only the buffer is set here; Begin, End and Type keep their default values.
        /// </summary>
        public CVideoFrame(int size)//for load
        {
            DataSize = size;
            Data = new byte[size];
            MaxDataSize = size;
            DataOffset = 0;
            refCount = 1;
            pool = null;
            subPool = null;
        }

        public CVideoFrame(byte[] data, FrameType type)//for load
            : this(0, 0, type)
        {
            if (data == null) return;
            Data = data;
            DataSize = Data.Length;
            MaxDataSize = DataSize;
            DataOffset = 0;
        }

        public CVideoFrame(int size, int maxSize, int offset, byte[] data, IVideoFramePool pool)
        {
            DataSize = size;
            MaxDataSize = maxSize;
            DataOffset = offset;
            Data = data;
            refCount = 1;
            this.pool = pool;
            this.subPool = null;
        }

        public CVideoFrame(int size, int maxSize, int offset, byte[] data, IVideoFramePool pool, CBufferPool subPool)
        {
            DataSize = size;
            MaxDataSize = maxSize;
            DataOffset = offset;
            Data = data;
            refCount = 1;
            this.pool = pool;
            this.subPool = subPool;
        }

        public void AddRef()
        {
            Interlocked.Increment(ref refCount);
        }

        public void Release()
        {
            // Several holders may release concurrently, so the count changes only through
            // Interlocked and only the caller that reaches zero frees the frame.
            if (Interlocked.Decrement(ref refCount) <= 0)
            {
                if (pool != null)
                    pool.Free(this);
                else
                    Data = null;
            }
        }
    }
}
