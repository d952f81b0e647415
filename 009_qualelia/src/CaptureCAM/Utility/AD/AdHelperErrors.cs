/*
 * Codes carried by AdException. WRONG_DOMAIN shares value 3, so ToString of that value may print
 * either name.
 */
namespace qualelia.CaptureCAM.Utility.AD
{
    public enum AdHelperErrors
    {
        None = 0,
        DomainAccessError = 1,
        PasswordDoesntMatchError = 2,
        UnknownDomainError = 3,
        UnknownUserError = 4,
        SecurityError = 5,
        UnspecifiedError = 6,
        /// <summary>Name the server side reads for UnknownDomainError.</summary>
        WRONG_DOMAIN = UnknownDomainError
    }
}
