using System.Runtime.Serialization;

using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.GigE
{
    [DataContract]
    public class GigEDiagCommand
    {
        /// <summary>
        /// Id of the command
        /// </summary>
        [DataMember]
        public int commandType;

        /// <summary>
        /// bytes to be converted to GigECommandArgs class
        /// </summary>
        [DataMember]
        public byte[] extra;

        public GigECommandType CommandType
        {
            get => (GigECommandType)commandType;
            set => commandType = (int)value;
        }
        public object Extra
        {
            //get the byte array since fs uses it
            get => ObjectSerializer.ByteArrayToObject(extra);
            set => extra = ObjectSerializer.ObjectToByteArray(value);
        }
    }
}
