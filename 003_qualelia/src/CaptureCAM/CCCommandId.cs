/*
 * Integer command codes, mostly paired opposites: Protect 0 and Unprotect 1, Lock 2 and Unlock 3,
 * PanicOn 4 and PanicOff 5.
 */
namespace qualelia.CaptureCAM
{

    public static class CCCommandId
    {
        public const int Protect = 0;
        public const int Unprotect = 1;
        public const int Lock = 2;
        public const int Unlock = 3;
        public const int PanicOn = 4;
        public const int PanicOff = 5;

        public const int ResetInvalidFrameWarning = 6;
    }
}
