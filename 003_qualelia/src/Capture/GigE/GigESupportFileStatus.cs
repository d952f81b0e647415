/*
 * Outcome states of a support file request: error, pending or success.
 */
namespace qualelia.Capture.GigE
{
    public enum GigESupportFileStatus
    {
        Error,
        Pending,
        Success
    }
}
