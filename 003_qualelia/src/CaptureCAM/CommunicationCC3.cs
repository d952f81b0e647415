/*
 * Defines an error data contract and a WCF client for the ICCCommand service. CCCommandClient
 * builds one unsecured NetTcpBinding in its static constructor, aims it at port 14809 on the given
 * host (localhost by default), and passes each call straight to the channel. SafeClose ends the
 * channel without letting an exception escape.
 */
using System.ServiceModel;
using System.Xml;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
  /// <summary>
  /// Pairs a numeric error code with its message for transfer over the service.
  /// </summary>
  [DataContract]
  public class CCError
  {
    [DataMember]
    public int ErrorCode;
    [DataMember]
    public string ErrorMessage;

    public CCError(int errorCode, string errorMsg)
    {
      ErrorCode = errorCode;
      ErrorMessage = errorMsg;
    }
  }

  public class CCCommandClient : ClientBase<ICCCommand>, ICCCommand
  {
    private readonly static NetTcpBinding binding;
    /// <summary>
    /// Runs once, and every client instance shares the resulting binding: 5 s to open or close, 60
    /// s to send or receive, and a 20 MB cap on messages and buffers.
    /// </summary>
    static CCCommandClient()
    {
      binding = new NetTcpBinding(SecurityMode.None, false);
      binding.OpenTimeout = System.TimeSpan.FromSeconds(5);
      binding.CloseTimeout = System.TimeSpan.FromSeconds(5);
      binding.ReceiveTimeout = System.TimeSpan.FromSeconds(60);
      binding.SendTimeout = System.TimeSpan.FromSeconds(60);
      binding.MaxReceivedMessageSize = 20 * 1024 * 1024; // 20MB
      binding.MaxBufferSize = 20 * 1024 * 1024;  // 20MB
      binding.MaxBufferPoolSize = 4 * 1024 * 1024; //4MB
      binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
      binding.MaxConnections = 100;
    }
    static private readonly string endpoint = "net.tcp://{0}:14809/CCCommands";
    public CCCommandClient() : this("localhost") { }
    public CCCommandClient(string address) : base(binding, new EndpointAddress(string.Format(endpoint, address))) {}

    /// <summary>
    /// Calling Close on a faulted channel throws, so a faulted channel is aborted instead. A
    /// failure during Close also ends in Abort, and only unexpected exceptions are logged.
    /// </summary>
    public void SafeClose()
    {
      try
      {
        if (InnerChannel.State != System.ServiceModel.CommunicationState.Faulted)
          InnerChannel.Close();
        else
          InnerChannel.Abort();
      }
      catch (System.ServiceModel.CommunicationException)
      {
        InnerChannel.Abort();
      }
      catch (System.TimeoutException)
      {
        InnerChannel.Abort();
      }
      catch (System.Exception e)
      {
        InnerChannel.Abort();
        qualelia.Logging.qualeliaLogger.DebugFormat("Unexpected exception in CCCommandClient::SafeClose: {0}", e);
      }
    }

    /// <summary>
    /// Each forwarded call waits for the reply, bounded by the 60-second send timeout.
    /// </summary>
    public int GetServerVersion()
    {
      return Channel.GetServerVersion();
    }

    public void DoCommand(int commandId, string cameraId, string userName, string password, string commandArg,
                                               long begin, long end)
    {
      Channel.DoCommand(commandId, cameraId, userName, password, commandArg, begin, end);
    }

    public void DoCommandV4(int commandId, string cameraId, LoginData logindata, string commandArg,
                                               long begin, long end)
    {
      Channel.DoCommandV4(commandId, cameraId, logindata, commandArg, begin, end);
    }
  }
}
