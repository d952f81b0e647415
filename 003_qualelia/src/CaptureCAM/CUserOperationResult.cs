/*
 * A serializable result of a user operation that defaults to unsuccessful, with an empty message
 * and user and error code 0.
 */
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class CUserOperationResult
    {
        public CUserOperationResult()
        {
            Successful = false;
            Message = string.Empty;
            ErrorCode = 0;
            User = string.Empty;
        }

        [DataMember]
        public bool Successful { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string User { get; set; }

        /// <summary>
        /// Builds a new instance with the same four property values, so changing the copy leaves
        /// this object as it was.
        /// </summary>
        public CUserOperationResult Clone()
        {
            return new CUserOperationResult
            {
                ErrorCode = ErrorCode,
                User = User,
                Successful = Successful,
                Message = Message
            };
        }
    }
}
