/*
 * Severity levels and a one-way WCF callback contract for reporting validation messages to the
 * client.
 */
using System.ServiceModel;

namespace qualelia.Capture
{
    public enum WCFValidationMessageType
    {
        Info,
        Warning,
        Error,
    }

    /// <summary>
    /// GigE validation messages service
    /// </summary>
    [ServiceContract()]
    public interface IWCFValidationCallback
    {
        [OperationContract(IsOneWay = true)]
        void Report(WCFValidationMessageType level, string message);

        /// <summary>
        /// All three operations are one-way, so the service does not wait for the client to handle
        /// them.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void EnterContext(bool bShowAlways, string msg, int imageIndex);

        [OperationContract(IsOneWay = true)]
        void LeaveContext();
    }
}
