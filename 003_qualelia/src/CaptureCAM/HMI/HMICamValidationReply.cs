/*
 * Data contract for a validation reply: a validity flag serialized through its private backing
 * field, and an id whose presence is flagged by WithId.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace qualelia.CaptureCAM.HMI
{
    [DataContract]
    public class HMICamValidationReply
    {
        [DataMember]
        private bool bValid;

        public bool Valid { get { return bValid; } set { bValid = value; } }

        [DataMember]
        public bool WithId { get; set; }

        [DataMember]
        public int Id { get; set; }
    }
}
