/*
 * Recycles video frame buffers in three caches: key frames, small frames of up to 2048 bytes, and
 * all other frames. Each cache pairs a queue of released frames with a CBufferPool that hands out
 * slices of larger pages. Allocate picks a cache, enlarges the pool's pages when a request is
 * large relative to them, reuses a queued frame whose slice fits, and otherwise carves a new
 * slice. Free puts a released frame back in its queue or returns its slice. All queue and pool
 * changes happen under poolLock, and after Close neither call touches the caches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.Data
{
    public class CVideoFramePool : IVideoFramePool
    {
        /// <summary>
        /// The constructor's size argument is used directly as the page limit of the regular pool
        /// and, times four, of the small pool.
        /// </summary>
        private readonly Int32 maxNumberOfPages;
        private bool bClosed;
        private Queue<CVideoFrame> keyFramesList;
        private CBufferPool keyFramesPool;
        private Queue<CVideoFrame> framesList;
        private CBufferPool framesPool;
        private Queue<CVideoFrame> smallFramesList;
        private CBufferPool smallFramesPool;
        /// <summary>
        /// Most released non-key frames each queue keeps; the key frame queue is capped at 5
        /// instead.
        /// </summary>
        private readonly int maxNrFrames;
        private const int SmallFrameSizeLimit = 2048;

        private readonly Object poolLock;

        public CVideoFramePool(Int32 nrFrames, Int32 maxSizeInMB) : this(nrFrames, maxSizeInMB, null) { }
        public CVideoFramePool(Int32 nrFrames, Int32 maxSizeInMB, string camname)
        {
            maxNumberOfPages = maxSizeInMB;
            maxNrFrames = nrFrames;
            keyFramesList = new Queue<CVideoFrame>();
            // DecideNewPageSize(8192) rounds 40960 up to a 1 MiB page.
            keyFramesPool = new CBufferPool(8192, DecideNewPageSize(8192), 5, camname);
            framesList = new Queue<CVideoFrame>(nrFrames);
            framesPool = new CBufferPool(8192, DecideNewPageSize(8192), maxNumberOfPages, camname);
            smallFramesList = new Queue<CVideoFrame>(nrFrames);
            smallFramesPool = new CBufferPool(64, 128 * 1024, maxNumberOfPages * 4, camname);
            poolLock = new object();
        }

        public CVideoFrame Allocate(Int32 requiredSize)
        {
            return Allocate(requiredSize, false);
        }


        public CVideoFrame Allocate(Int32 requiredSize, string camname)
        {
            return Allocate(requiredSize, false, camname);
        }

        public CVideoFrame Allocate(Int32 requiredSize, bool keyFrame)
        {
            return Allocate(requiredSize, keyFrame, null);
        }

        public CVideoFrame Allocate(Int32 requiredSize, bool keyFrame, string camname)
        {
            try
            {
                // An empty request gets an unpooled frame with no data, so releasing it never
                // reaches Free.
                if (requiredSize == 0)
                    return new CVideoFrame(0L, 0L, FrameType.Unknown);

                // Spins on TryEnter rather than blocking until the lock is free.
                while (!Monitor.TryEnter(poolLock)) { }
                try
                {
                    // After Close callers still get a frame object, but one without a buffer.
                    if (bClosed)
                        return new CVideoFrame(0L, 0L, FrameType.NoRecords);

                    Queue<CVideoFrame> framesListToUse;
                    CBufferPool framesPoolToUse;

                    // The keyFrame flag picks the key cache here, but Free picks it by frame.Type
                    // == I, so a key frame must have that type before release to return to this
                    // queue.
                    if (keyFrame)
                    {
                        framesListToUse = keyFramesList;
                        framesPoolToUse = keyFramesPool;
                    }
                    else if (requiredSize <= SmallFrameSizeLimit)
                    {
                        framesListToUse = smallFramesList;
                        framesPoolToUse = smallFramesPool;
                    }
                    else
                    {
                        framesListToUse = framesList;
                        framesPoolToUse = framesPool;
                    }

                    //increase framesPool.pageSize if necessary
                    //Algorithm explained:
                    //If a frame is more than 1/5 of the pagesize, the buffer pool is too small with regards to the 
                    //fragmentation progress. This means we free all the frames in the framesList (no more buffers 
                    //from the old framesPool will be referenced after this), allocate a new frame pool with a larger pagesize
                    //allocate new frames with the new frame pool and add them in the FramesList
                    if (framesPoolToUse != smallFramesPool)
                        if (requiredSize * 5 > framesPoolToUse.PageSize)
                        {
                            // Example: with 1 MiB pages a 300000-byte request exceeds one fifth
                            // (1500000 > 1048576). Every queued slice is returned, a pool with 2
                            // MiB pages replaces the old one, and the queued frames get new slices
                            // from it. The small pool is never resized.
                            FreeFramesAllocation(framesListToUse, framesPoolToUse);
                            if (keyFrame)
                            {
                                keyFramesPool = new CBufferPool(8192, DecideNewPageSize(requiredSize), 5, camname);
                                framesPoolToUse = keyFramesPool;
                            }
                            else
                            {
                                framesPool = new CBufferPool(8192, DecideNewPageSize(requiredSize), maxNumberOfPages, camname);
                                framesPoolToUse = framesPool;
                            }
                            ReallocateFrames(framesListToUse, framesPoolToUse);

                        }

                    if (framesListToUse.Count > 0)
                    {
                        CVideoFrame frame = null;
                        // Walks the queue once. Frames that are too small go back to the end,
                        // which rotates the queue, and the first frame whose MaxDataSize fits is
                        // taken out.
                        for (int i = 0; i < framesListToUse.Count; i++)
                        {
                            frame = framesListToUse.Dequeue();
                            if (requiredSize <= frame.MaxDataSize)
                            {
                                frame.DataSize = requiredSize;
                                // Queued frames were released down to zero references, so this
                                // restores the one reference the caller now owns.
                                frame.AddRef();
                                return frame;
                            }
                            framesListToUse.Enqueue(frame);
                        }

                        // No queued slice fits. All slices go back to the pool and one frame
                        // object is taken to carry the new slice. That slice is allocated before
                        // the remaining frames get theirs again.
                        FreeFramesAllocation(framesListToUse, framesPoolToUse);
                        frame = framesListToUse.Dequeue();
                        var newframe = framesPoolToUse.Allocate(requiredSize);
                        // Re-creates slices sized by each frame's last DataSize; frames whose
                        // allocation fails are dropped from the queue.
                        ReallocateFrames(framesListToUse, framesPoolToUse);
                        if (newframe.Array != null)
                        {
                            frame.subPool = framesPoolToUse;
                            frame.DataSize = requiredSize;
                            frame.Data = newframe.Array;
                            frame.DataOffset = newframe.Offset;
                            frame.MaxDataSize = newframe.Count;
                            frame.AddRef();
                            return frame;
                        }
                        // The buffer pool is exhausted, so this falls back to a frame with its own
                        // array and no pool; the dequeued frame object is not kept.
                        return new CVideoFrame(requiredSize);
                    }
                    var array = framesPoolToUse.Allocate(requiredSize);
                    if (array.Array != null)
                        return new CVideoFrame(requiredSize, array.Count, array.Offset, array.Array, this, framesPoolToUse);
                    return new CVideoFrame(requiredSize);
                }
                finally
                {
                    Monitor.Exit(poolLock);
                }
            }
            catch (OutOfMemoryException)
            {
                qualelia.Logging.qualeliaLogger.DebugFormat("Error when trying to allocate frame of size {0}", requiredSize);
                throw;
            }
        }

        /// <summary>
        /// Rounds five times the size up to a whole MiB: 300000 gives 1500000, which becomes
        /// 2097152.
        /// </summary>
        private Int32 DecideNewPageSize(Int32 requiredSize)
        {
            const int pageSizeQuantization = 1024 * 1024;
            return (requiredSize * 5 + pageSizeQuantization - 1) / pageSizeQuantization * pageSizeQuantization;
        }

        /// <summary>
        /// Returns each queued frame's slice to the given pool but leaves the frames queued and
        /// still pointing at their old arrays; every caller follows with ReallocateFrames.
        /// </summary>
        private void FreeFramesAllocation(Queue<CVideoFrame> listToFree, CBufferPool framesPoolToFree)
        {
            foreach (var framec in listToFree)
            {
                framesPoolToFree.Free(new ArraySegment<byte>(framec.Data, framec.DataOffset, framec.MaxDataSize));
            }
        }

        private void ReallocateFrames(Queue<CVideoFrame> framesListToReallocate, CBufferPool poolToAllocate)
        {
            var tofill = new Queue<CVideoFrame>(framesListToReallocate);
            framesListToReallocate.Clear();
            foreach (var framec in tofill)
            {
                ArraySegment<byte> newframeBuf = poolToAllocate.Allocate(framec.DataSize);
                if (newframeBuf.Array != null)
                {
                    framec.Data = newframeBuf.Array;
                    framec.DataOffset = newframeBuf.Offset;
                    framec.MaxDataSize = newframeBuf.Count;
                    framec.subPool = poolToAllocate;
                    framesListToReallocate.Enqueue(framec);
                }
            }
        }

        public void Free(CVideoFrame frame)
        {
            // Frames from another pool, or frames already detached, are ignored.
            if (frame.pool != this)
                return;

            Monitor.Enter(poolLock);
            try
            {
                // After Close the frame keeps its array and no slice is returned.
                if (bClosed)
                    return;

                Queue<CVideoFrame> framesListToUse;
                CBufferPool framesPoolToUse;
                int maxFramesInQueue = maxNrFrames;

                if (frame.Type == FrameType.I)
                {
                    framesListToUse = keyFramesList;
                    framesPoolToUse = keyFramesPool;
                    maxFramesInQueue = 5;
                }
                else if (frame.MaxDataSize <= SmallFrameSizeLimit)
                {
                    framesListToUse = smallFramesList;
                    framesPoolToUse = smallFramesPool;
                }
                else
                {
                    framesListToUse = framesList;
                    framesPoolToUse = framesPool;
                }

                CBufferPool rightPool = frame.subPool;
                if (rightPool != framesPoolToUse || framesListToUse.Count >= maxFramesInQueue)
                {
                    rightPool.Free(new ArraySegment<byte>(frame.Data, frame.DataOffset, frame.MaxDataSize));
                    frame.DataSize = 0;
                    frame.Data = null;
                    // With pool cleared, a later Release no longer calls back into this pool.
                    frame.pool = null;
                    frame.subPool = null;
                }
                else
                {
                    framesListToUse.Enqueue(frame);
                }

            }
            finally
            {
                Monitor.Exit(poolLock);
            }
        }

        public void Close()
        {
            lock (poolLock)
            {
                // Set before the queues and pools are nulled; Allocate and Free both check it
                // under the same lock before touching them.
                bClosed = true;

                if (keyFramesList != null)
                {
                    CloseQueue(keyFramesList);
                    keyFramesList = null;
                }
                if (framesList != null)
                {
                    CloseQueue(framesList);
                    framesList = null;
                }
                if (smallFramesList != null)
                {
                    CloseQueue(smallFramesList);
                    smallFramesList = null;
                }

                if (keyFramesPool != null)
                {
                    keyFramesPool.Close();
                    keyFramesPool = null;
                }
                if (framesPool != null)
                {
                    framesPool.Close();
                    framesPool = null;
                }
                if (smallFramesPool != null)
                {
                    smallFramesPool.Close();
                    smallFramesPool = null;
                }

            }
        }

        /// <summary>
        /// Detaches queued frames without returning their slices, since the buffer pools are closed
        /// right after; exceptions are swallowed so Close still goes on to the pools.
        /// </summary>
        private void CloseQueue(Queue<CVideoFrame> q)
        {
            try
            {
                int count = q.Count;
                for (int i = 0; i < count; i++)
                {
                    var frame = q.Dequeue();
                    if (frame != null)
                    {
                        frame.DataSize = 0;
                        frame.Data = null;
                        frame.pool = null;
                        frame.subPool = null;
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }
    }
}
