/*
 * Pairs a camera with the desktop that reported it and decides whether the pair matches a
 * requested camera name, host and port. The forwarding properties read Camera or Desktop directly,
 * so both must be non-null before those properties are used.
 */
using qualelia.Logging;
using System;

namespace qualelia.CaptureCAM.HMI
{
    public class CameraDesktopInfoPair
    {
        public CameraDesktopInfoPair(HMICameraInfo camera, DesktopInfo desktop)
        {
            Camera = camera;
            Desktop = desktop;
        }

        public HMICameraInfo Camera { get; }
        public DesktopInfo Desktop { get; }
        public string CameraName => Camera.CameraName;
        public string SourceHost => Desktop.SourceHost;
        public string SourceIP => Desktop.SourceIP;
        public int DataPort => Camera.DataPort;
        public Version Version => Desktop.Version;
        public string Status => Camera.Status;

        /// <summary>
        /// The name must match case-insensitively; if host equals SourceHost or SourceIP, only
        /// Desktop.WCFPort must also equal port. Otherwise localhost is replaced by the machine
        /// name: with name "Cam1", host "localhost" and port 8000, the result is true only if
        /// SourceHost equals that machine name and WCFPort is 8000.
        /// </summary>
        public bool MatchesCam(string name, string host, int port)
        {
            if (Camera == null || Desktop == null || string.IsNullOrEmpty(name))
                return false;

            if (!string.Equals(name, CameraName, StringComparison.OrdinalIgnoreCase))
                return false;

            if (string.Equals(Desktop.SourceHost, host, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Desktop.SourceIP, host, StringComparison.OrdinalIgnoreCase))
            {
                return Desktop.WCFPort == port;
            }

            // If GetHostName throws, bLocal stays false and the method returns false.
            bool bLocal = false;
            try
            {
                if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                {
                    host = System.Net.Dns.GetHostName();
                    bLocal = true;
                }
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex);
            }

            return bLocal
                && string.Equals(Desktop.SourceHost, host, StringComparison.OrdinalIgnoreCase)
                && (Desktop.WCFPort == port);
        }
    }
}
