/*
 * Exception for file buffer errors with the standard constructor set, including the protected one
 * used by runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace qualelia.Utilities.FileBuffer;

[Serializable]
public class FileBufferException : Exception
{
  public FileBufferException()
  {
  }

  public FileBufferException(string message)
      : base(message)
  {
  }

  public FileBufferException(string message, Exception innerException)
      : base(message, innerException)
  {
  }

  protected FileBufferException(SerializationInfo info, StreamingContext context)
      : base(info, context)
  {
  }
}
