/*
 * Provides a FileStream whose finalizer closes the underlying handle itself, plus a helper that
 * opens a text writer on such a stream to create a file that others may read while it is being
 * written.
 */
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Reflection;

namespace qualelia.Support.Utilities
{
    class SafeFileStream : FileStream
    {
        public SafeFileStream(string fileName, FileMode mode, FileAccess access, FileShare share) :
            base(fileName, mode, access, share)
        {
        }

        public SafeFileStream(string fileName, FileMode mode, FileAccess access, FileShare share, int bufferSize) :
            base(fileName, mode, access, share, bufferSize)
        {
        }

        // .NET Frameworks 4.x has the problem of a finalizer of a FileStream not waiting enough to free the resources...
        // Say we have two FileStreams set to mode delete and access share_delete:
        // One is disposed and goes to the finalizer queue, 
        // then the other is created and fails to get a hold on the file (dropping the exception).
        // When the finalizer queue has finished we new can get a write access...
        // So we need to wait until the FileStream subclassing is really free. (default SafeFileHandle for FileStream properties are internal)

        ~SafeFileStream()
        {
            // Reads the private handle field by reflection; if the field is not found, fi is null
            // and nothing is closed.
            FieldInfo fi = typeof(FileStream).GetField("_handle",
                           BindingFlags.NonPublic | BindingFlags.Instance);
            var handle = fi?.GetValue(this) as SafeFileHandle;

            if (handle != null && !handle.IsClosed)
                handle.Close();
        }

        public static StreamWriter CreateWriter(string fileName, System.Text.Encoding encoding)
        {
            // FileMode.Create truncates an existing file, and FileShare.Read lets other readers
            // open it while it is being written. Disposing the returned writer also disposes the
            // stream.
            var stream = new SafeFileStream(fileName,
                             FileMode.Create, FileAccess.Write, FileShare.Read);
            var writer = new StreamWriter(stream, encoding);
            return writer;
        }
    }
}
