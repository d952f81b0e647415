/*
 * Byte-sized message type codes and sbyte streaming error codes; None is 0 and every error is
 * negative.
 */
namespace qualelia.Capture.Streaming
{
    public enum MessageType : byte
    {
        Live = 1,
        GoTo = 3,
        Next = 4,
        Login = 5,
        LoginV4 = 6,
        SecondaryLogin = 7,
    }

    public enum StreamingError : sbyte
    {
        None = 0,
        Unexpected = -1,
        Busy = -2,
        End = -3,
        Timeout = -4,
        UserInvalid = -5,
        NoPrivacyMaskSupport = -6,
        NoFormatChangeSupport = -7,
        SecondAuthorizationRequired = -8,
    }
}
