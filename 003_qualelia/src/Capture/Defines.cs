using System.ServiceModel;

namespace qualelia.Capture
{
    public static class Defines
    {
        public const int BITRATE_CALC_PERIOD = 2; // in seconds
        public const int HIRES_ONE_SECOND_ON_PC = 10000000; // ticks per second on PC
    }
}
