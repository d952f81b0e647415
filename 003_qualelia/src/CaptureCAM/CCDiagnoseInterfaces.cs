namespace qualelia.CaptureCAM
{
  using System.Collections.Generic;
  using System.ServiceModel;

  /// <summary>
  /// service contract for receiving info from ccserver i.e. gige error streaming
  /// All callbacks should return void (OneWay), binding does not include return type
  /// </summary>
  [ServiceContract]
  public interface ICCDiagnoseProvider
  {
    /// <summary>
    /// A list of requests goes in one call, so several diagnostics can be gathered in one round
    /// trip. Results come back as raw byte arrays that the caller must decode itself.
    /// </summary>
    [OperationContract]
    List<byte[]> DoRequest(List<DiagnoseRequest> request);
  }

  /// <summary>
  /// Clients can implement this interface if they want to
  /// receive diagnostics info directly from the server,
  /// for example gige errors or Pico TCP parser traces.
  /// </summary>
  public interface IDiagnoseResponseHandler
  {
    /// <summary>
    /// Handle received diagnostics info from the server.
    /// </summary>
    /// <param name="serverName">The name of the server.</param>
    /// <param name="requestId">The id the client used to identify the request originally.</param>
    /// <param name="res">The abstract diagnose information.</param>
    void HandleDiagnoseInfo(string serverName, int requestId, List<object> res);
  }
}
