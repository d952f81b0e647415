/*
 * Result of loading or unloading MIL through the control service: a success flag and an error
 * message, serialized from private fields.
 */
using System.Runtime.Serialization;

namespace qualelia.Capture.GigE
{
    [DataContract]
    public class MILLoadReply
    {
        //default false
        [DataMember]
        private bool bSuccess;

        [DataMember]
        private string errorMsg;

        /// <summary>
        /// Defaults to failure with an empty message; the other constructors also use an empty
        /// message when none is passed.
        /// </summary>
        public MILLoadReply()
        {
            bSuccess = false;
            errorMsg = "";
        }

        public MILLoadReply(bool bSuccess)
        {
            this.bSuccess = bSuccess;
            errorMsg = "";
        }

        public MILLoadReply(bool bSuccess, string errorMsg)
        {
            this.bSuccess = bSuccess;
            this.errorMsg = errorMsg;
        }

        public bool Success
        {
            get => bSuccess;
            set => bSuccess = value;
        }
        public string ErrorMsg
        {
            get => errorMsg;
            set => errorMsg = value;
        }

    }
}
