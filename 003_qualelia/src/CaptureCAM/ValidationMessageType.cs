/*
 * Validation message kinds; FORMATTEDCONTENT is the only, zero-valued member.
 */
namespace qualelia.CaptureCAM
{
    public enum ValidationMessageType
    {
        FORMATTEDCONTENT = 0
    }
}
