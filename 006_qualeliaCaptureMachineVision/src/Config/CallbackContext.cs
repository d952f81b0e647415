using qualelia.Logging;

namespace qualelia.Capture.MachineVision.Config
{
    public static class CallbackContext
    {
        /// <summary>
        /// Sends the message to the callback if one is given (its exceptions are swallowed), and
        /// writes it to the log only when there is none.
        /// </summary>
        public static void ReportSafe(IWCFValidationCallback cb, WCFValidationMessageType type, string message)
        {
            if (cb != null)
            {
                try
                {
                    cb.Report(type, message);
                }
                catch (System.Exception)
                {
                }
                return;
            }
            switch (type)
            {
                case WCFValidationMessageType.Info:
                    qualeliaLogger.Log(Level.Info, message);
                    break;
                case WCFValidationMessageType.Warning:
                    qualeliaLogger.Log(Level.Warning, message);
                    break;
                case WCFValidationMessageType.Error:
                    qualeliaLogger.Log(Level.Exception, message);
                    break;
            }
        }
    }
}
