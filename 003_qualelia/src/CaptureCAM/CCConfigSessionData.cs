/*
 * Data contract that carries a success flag, a message, a session Guid and any exception text
 * across the service boundary.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
  [DataContract]
  public class CCConfigSessionData
  {
    [DataMember]
    public bool IsSuccess { get; set; }
    [DataMember]
    public string Message { get; set; }
    [DataMember]
    public Guid SessionId { get; set; }
    [DataMember]
    public string ExceptionMessage { get; set; }
  }
}
