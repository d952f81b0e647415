namespace qualelia.CaptureCAM
{
    public class EncoderFilterParams
    {
        //Flipped the x axis of the video image before encoding
        public bool FlipInputImageXAxis;

        //Draw the timestamp in the recorded image
        public bool DrawTimestampEnabled;

        //No records mode encoding 
        public bool NoRecordEncodingEnabled;

        //Draw the privacy mask in recorded image
        public bool DrawPrivacyMaskEnabled;

        // We need the camera name for some encoding profiles
        public string CameraName ;

        /// <summary>
        /// Format of the incoming video before any flip or overlay is applied.
        /// </summary>
        public VideoFormat SourceVideoFormat;

        public EncodingOverlaySettings OverlaySettings;

        public EncodingProfile EncodingProfile;

        /// <summary>
        /// Same 100 ns time unit assumed as the other frame timestamps.
        /// </summary>
        public long EndTimestamp;

    }
}
