/*
 * Endpoint URIs: the control service on a fixed local port, and a diagnostics format string that
 * takes a host and a port.
 */
namespace qualelia.Capture.GigE
{
	public sealed class GigEWCFParams
	{
		public static readonly string GigEWCFControlServiceURI = "net.tcp://localhost:" + "14810" + "/GigEWCFControlService";

		public static readonly string GigEWCFDiagServiceURI = "net.tcp://{0}:{1}/GigEWCFDiagService";
	}
}
