using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.Capture.Encoders
{
	/// <summary>
	/// Creating an instance routes all CCLogger output to the shared qualeliaLogger.
	/// </summary>
	public class CEncoderLogger : CCLogger
	{
		public CEncoderLogger()
		{
			CCLogger.SetLogger(qualeliaLogger.Logger);
		}
	}
}
