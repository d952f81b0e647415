using System;
using System.IO;

namespace qualelia.Utilities.FileBuffer
{
    /// <summary>
    /// Writes and reads buffer file records. Each call handles exactly one self-delimiting record
    /// and leaves the stream right after it, because readers keep Position and seek back.
    /// </summary>
    public interface IFileBufferSerializer
    {
        void Serialize<T>(Stream stream, T value);
        T Deserialize<T>(Stream stream) where T : class;
        T DeserializeStruct<T>(Stream stream) where T : struct;
    }

    /// <summary>Raised with the number of items dropped from the buffer.</summary>
    public delegate void ItemsRemovedEventHandler(long count);

    /// <summary>Receives configuration errors found by Validate.</summary>
    public interface ICommonReporter
    {
        void ReportError(string message);
    }

    public interface IArchiverBatch
    {
        DateTime BeginTs { get; set; }
        DateTime EndTs { get; set; }
        int BufferedSize { get; set; }
        int RowCount { get; }
    }

    public enum FileBufferInfoType
    {
        BufferUsage,
        FileBufferUsage,
        FileBufferUnprocessed,
    }

    /// <summary>A configuration that also caps the number of queued items.</summary>
    public interface IFileBufferConfgurationWithQueueItemCount
    {
        long MaxQueueSize { get; }
    }
}
