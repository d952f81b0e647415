/*
 * Carries an AdHelperErrors code and, when known, the joined domain. The message is "AD error "
 * plus the code's name, e.g. "AD error UnknownUserError".
 */
using System;

namespace qualelia.CaptureCAM.Utility.AD
{
    public class AdException : Exception
    {
        public AdException(AdHelperErrors errorCode, string joinedDomain = null, Exception innerException = null)
            : base("AD error " + errorCode, innerException)
        {
            ErrorCode = errorCode;
            JoinedDomain = joinedDomain;
        }

        public AdHelperErrors ErrorCode { get; }
        /// <summary>The domain the computer is joined to, where known.</summary>
        public string JoinedDomain { get; }
    }
}
