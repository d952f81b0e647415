/*
 * Diagnostic command for the HMI service, made of a command type code plus an optional payload
 * serialized to bytes.
 */
using System.Runtime.Serialization;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.HMI
{
    [DataContract]
    public class HMIDiagCommand
    {
        [DataMember]
        public int commandType;

        [DataMember]
        public byte[] extra;

        public HMICommandType CommandType
        {
            get => (HMICommandType)commandType;
            set => commandType = (int)value;
        }

        /// <summary>
        /// Only the byte array is a DataMember; each get converts extra through ObjectSerializer
        /// and each set overwrites it.
        /// </summary>
        public object Extra
        {
            get => ObjectSerializer.ByteArrayToObject(extra);
            set => extra = ObjectSerializer.ObjectToByteArray(value);
        }
    }
}
