/*
 * Creates the client with the server address filled into the endpoint format string, plus an
 * unsignalled auto-reset event.
 */
using System.ServiceModel;
using System.Threading;

namespace qualelia.CaptureCAM.Streaming
{
    internal partial class CCStreamingClient
    {
        public CCStreamingClient(string serverAddress)
            : base(binding, new EndpointAddress(string.Format(endpoint, serverAddress)))
        {
            openCompleteEvent = new AutoResetEvent(false);
        }
    }
}
