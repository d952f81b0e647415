/*
 * Passes frames from one writer to one sender through three equal slots of one array. The writer
 * can fill one slot while another waits as ready and a third is being sent. The lock only guards
 * the offsets that mark which slot is written, ready or sent; whichever side owns a slot uses its
 * contents outside the lock. A newly finished write replaces an unsent ready slot, so the sender
 * always gets the newest frame.
 */
using System;

namespace qualelia.CaptureCAM.Utility
{
    public class TripleBuffer<T>
    {
        T[] buffer = Array.Empty<T>();
        /// <summary>
        /// -1 means no slot holds that role; any other value is the index of the slot's first
        /// element.
        /// </summary>
        int writeBufferOffset = -1;
        int readyBufferOffset = -1;
        int sendBufferOffset = -1;
        int readyBufferSize = 0;

        readonly object sync = new object();

        int bufferSize;

        /// <summary>
        /// Reallocates and clears every slot role only when the size changes; asking for the same
        /// size keeps the current contents.
        /// </summary>
        public void SetBufferSize(int size)
        {
            if (bufferSize == size)
            {
                return;
            }

            bufferSize = size;

            buffer = new T[bufferSize * 3];

            writeBufferOffset = -1;
            readyBufferOffset = -1;
            sendBufferOffset = -1;
            readyBufferSize = 0;
        }

        /// <summary>
        /// Returns a segment for writing.
        /// Size is zero if there are no buffers available.
        /// </summary>
        public ArraySegment<T> StartWrite()
        {
            lock(sync)
            {
                for(var i = 0; i < 3; i++)
                {
                    var bufferOffset = i * bufferSize;

                    // At most two slots are reserved, so with bufferSize above zero a free slot is
                    // always found.
                    if(bufferOffset != readyBufferOffset && bufferOffset != sendBufferOffset)
                    {
                        writeBufferOffset = bufferOffset;
                        return new ArraySegment<T>(buffer, bufferOffset, bufferSize);
                    }
                }

                return new ArraySegment<T>(buffer, 0, 0);
            }
        }

        /// <summary>
        /// Finish writing a buffer.
        /// size is the number of the elements written to it.
        /// </summary>
        public void FinishWrite(int size)
        {
            lock (sync)
            {
                readyBufferSize = size;
                // The slot that was ready before, if any, becomes free again, so its unsent frame
                // is dropped.
                readyBufferOffset = writeBufferOffset;
                writeBufferOffset = -1;
            }
        }

        /// <summary>
        /// Returns a segment from the last good buffer for sending.
        /// Can return the same segment multiple times.
        /// </summary>
        public ArraySegment<T> StartSend()
        {
            lock (sync)
            {
                if (readyBufferOffset != -1)
                {
                    // Taking the ready slot clears it, so until the next FinishWrite, further
                    // calls return an empty segment.
                    sendBufferOffset = readyBufferOffset;
                    readyBufferOffset = -1;

                    return new ArraySegment<T>(buffer, sendBufferOffset, readyBufferSize);
                }

                return new ArraySegment<T>(buffer, 0, 0);
            }
        }
        
        public void FinishSend()
        {
            lock (sync)
            {
                sendBufferOffset = -1;
            }
        }
    }
}
