/*
 * Holds fixed identifiers for finding HMI cameras: a GUID plus the multicast group address and
 * port, all exposed as static read-only values.
 */
using System;
using System.Net;

namespace qualelia.CaptureCAM.HMI
{
    public sealed class HMICamDiscovery
    {
        public HMICamDiscovery() { }

        public static readonly Guid HMICamGuid = new Guid("4678D8B3-8D63-4427-A0CC-8E9F80001FCD");
        public static readonly IPAddress HMICamMCastAddress = IPAddress.Parse("226.254.92.221");
        public static readonly int HMICamMCastPort = 7072;
    }
}
