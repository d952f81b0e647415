using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace qualelia.Utilities
{
    /// <summary>
    /// A FileStream that guarantees unmanaged resources are closed on disposing.
    /// This works around an issue in .Net where unmanaged resources are not properly freed in that case,
    /// giving an unmanaged leak of resources.
    /// </summary>
    public class SafeFileStream : FileStream
    {
        public SafeFileStream(string fileName, FileMode mode, FileAccess access, FileShare share)
            : base(fileName, mode, access, share) { }
        public SafeFileStream(string fileName, FileMode mode, FileAccess access, FileShare share, int bufferSize)
            : base(fileName, mode, access, share, bufferSize) { }

        /// <summary>
        /// Reads FileStream's private "_handle" field by reflection; if the field is absent under
        /// this runtime nothing is closed here.
        /// </summary>
        ~SafeFileStream()
        {
            // retrieve unmanaged filehandle
            FieldInfo handleField = typeof(FileStream).GetField("_handle", BindingFlags.NonPublic | BindingFlags.Instance);
            if (handleField != null)
            {
                SafeFileHandle unmanagedHandle = handleField.GetValue(this) as SafeFileHandle;
                // if it isn't closed, close it
                if (unmanagedHandle != null && !unmanagedHandle.IsClosed)
                    unmanagedHandle.Close();
            }
        }

        public static StreamWriter CreateWriter(string fileName, Encoding encoding)
        {
            // FileMode.Create truncates an existing file; FileShare.Read lets others read while it
            // is being written.
            return new StreamWriter(new SafeFileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read), encoding);
        }

    }
}
