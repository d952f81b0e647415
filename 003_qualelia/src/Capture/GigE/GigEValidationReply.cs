/*
 * Validation result returned by the control service: a status and the camera configuration, held
 * in private data-member fields and exposed through plain properties.
 */
using System.Runtime.Serialization;

namespace qualelia.Capture.GigE
{
    //can't serialize display properties otherwise
    [DataContract]
    public class GigEValidationReply
    {
        [DataMember]
        private GigEValidationStatus status;
        [DataMember]
        private CaptureCAM.CGigECamSourceConfig camConfig;

        /// <summary>
        /// Starts as Invalid with no configuration until the service fills in a result.
        /// </summary>
        public GigEValidationReply()
        {
            status = GigEValidationStatus.Invalid;
            camConfig = null;
        }

        public GigEValidationStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;

            }
        }

        public CaptureCAM.CGigECamSourceConfig Config
        {
            get
            {
                return camConfig;
            }
            set
            {
                camConfig = value;
            }
        }

    }
}
