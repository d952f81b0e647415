using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace qualelia.Capture.GigE
{
    [Serializable]
    [Obfuscation]
    public class GigESupportFileResult
    {
        /// <summary>
        /// The status of the operation to create a support file
        /// </summary>
        public int status;

        /// <summary>
        /// The filename of the zip file for downloading
        /// </summary>
        public string File;

        /// <summary>
        /// The length in bytes of the zip file (for streaming tell client how much data we are sending)
        /// </summary>
        public long FileSize;

        /// <summary>
        /// The id of the request. This is used to poll the server for status related to a prev. request
        /// </summary>
        public int RequestId;

        /// <summary>
        /// The status message that describes what step of the process we are in
        /// </summary>
        public string StatusMessage;

        /// <summary>
        /// The approximate progress of the current step
        /// </summary>
        public int Progress;

        public GigESupportFileResult()
        {
            Status = GigESupportFileStatus.Error;
            File = String.Empty;
            FileSize = 0;
            StatusMessage = String.Empty;
            Progress = 0;
            RequestId = -1;
        }

        public GigESupportFileStatus Status
        {
            get => (GigESupportFileStatus)status;
            set => status = (int)value;
        }

        //PCB-608: added attribute manually since this data contract is needed at the client and all missing fields need to be added manually
        [OnDeserializing]
        internal void OnDeserializingMethod(StreamingContext context)
        {
            FileSize = 0;
            RequestId = -1;
            StatusMessage = String.Empty;
            Progress = 0;
        }
    }
}
