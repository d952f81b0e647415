/*
 * Holds one frame's times, type, flags, index and an unmanaged data buffer. Data starts null;
 * disposing hands a non-null buffer to Module1.ker and nulls it, so disposing again does nothing
 * further.
 */
using Microsoft.Win32;
using System;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.NoRecordsFrames
{
    class NoRecordsFrameInfo : IDisposable
    {
        public long BeginTime;
        public long EndTime;
        public Data.FrameType FrameType;
        public bool TimeChanged;
        public bool KeyFrame;
        public int FrameIndex;
        public unsafe byte* Data;
        public int DataSize;
        public unsafe NoRecordsFrameInfo()
        {
            Data = (byte*)0;
        }
        unsafe void releaseData()
        {
            if (Data != (byte*)0)
            {
                Module1.ker(Data);
                Data = (byte*)0;
            }
        }

        /// <summary>
        /// Only the disposing path touches Data; a call with false leaves the buffer as it is.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                byte* ptr = Data;
                if (ptr != (byte*)0)
                {
                    Module1.ker(ptr);
                    Data = (byte*)0;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
