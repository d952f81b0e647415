/*
 * Holds the outcome flags of a VAPIX login attempt.
 */
namespace qualelia.CaptureCAM
{
    public class VapixLoginResult
    {
        public bool LoginFailed { get; set; }
        public bool IsCancelled { get; set; }
        public bool InvalidTls { get; set; }
        public bool Success { get; set; }
    }

}
