using System;

namespace qualelia.Utilities.Discovery
{
    /// <summary>
    /// The products that can be published and located; each has an entry in
    /// QualeliaProductDiscoveryService.Services.
    /// </summary>
    public enum qualeliaSoftware
    {
        Unknown,
        qualeliaAll,
        qualeliaPDA,
        qualeliaHD,
        qualeliaDatCo,
        qualeliaCapture,
        qualeliaCaptureHmi,
        qualeliaMSAgent,
        qualeliaDaVIS,
        qualeliaTest,
        qualeliaDatCoDataTransfer,
    }

    /// <summary>
    /// Protocols a discovery service runs; flags, so several can run at once.
    /// </summary>
    [Flags]
    public enum DiscoveryMode
    {
        V1 = 1,
        V2IPV4 = 2,
        V2IPV6 = 4,
    }
}
