/*
 * Holds the options for one AddCommonFiles run: which diagnostic parts to collect, the slice of
 * overall progress the run may fill, the callback that receives progress and status, optional text
 * placed around the system information, and an optional dongle container filter.
 */
using qualelia.Support.Utilities;
using System;

namespace qualelia.Support
{
    public class CommonFileSettings
    {
        public int ProgressOffset { get; set; } = 0;

        /// <summary>
        /// Width of the progress range; a finished run reports ProgressOffset plus this value.
        /// </summary>
        public int ProgressPartition { get; set; }

        public Action<int, string> ReportProgress { get; set; } = null;

        public bool AddSystemInformation { get; set; }
        public bool AddInstalledSoftware { get; set; }
        public bool AddEventLogs { get; set; }
        public bool AddInstallationHistory { get; set; }
        public bool AddMarxLicenseInformation { get; set; }
        public bool AddWibuLicenseInformation { get; set; }

        public Func<string> GetSystemInformationPrefix { get; set; } = null;
        public Func<string> GetSystemInformationSuffix { get; set; } = null;

        public class WibuContainerIdentifier
        {
            public string? ContainerId { get; set; } = null;

            public string? ContainerHost { get; set; } = null;
        }
        /// <summary>
        /// Null means no container filter, and both id and host are then passed on as null.
        /// </summary>
        public WibuContainerIdentifier? WibuContainerId { get; set; } = null;
    }
}
