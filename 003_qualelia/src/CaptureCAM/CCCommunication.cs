/*
 * Serializable data types exchanged over the service link: adapter name lists, a device addressed
 * by PCI bus and slot, RTSP, time-sync and PTP diagnostics, support-file requests and results,
 * format-change queries and USB discovery results. NvDevice converts between its fields and a
 * "bus:device" text ID, and that ID alone drives its equality and hashing. Several types keep an
 * enum value in an int field and expose it through a property that casts both ways.
 * CCServerSupportFileResult resets its optional fields before deserialization, so payloads without
 * them get the same defaults as the constructor.
 */
using qualelia.CaptureCAM.Properties;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    [Serializable]
    [Obfuscation]
    public class NdisAdaptersList
    {
        public List<string> Names;

        public List<string> NdisNames;

        /// <summary>
        /// Leaves both lists null; only the other constructor fills them.
        /// </summary>
        public NdisAdaptersList()
        {
        }

        public NdisAdaptersList(List<string> names, List<string> ndis)
        {
            // Both lists are copied, so later changes to the caller's lists do not show here; a
            // null argument makes the List constructor throw.
            Names = new List<string>(names);
            NdisNames = new List<string>(ndis);
        }
    }

    [Serializable]
    [Obfuscation]
    public class NvDevice : IEquatable<NvDevice>
    {
        /// <summary>
        /// Splits on ':' and drops empty pieces, so "3:0" gives bus 3 and device 0, and "3::0"
        /// parses the same way. "3", "3:0:1" and non-numeric parts return false. Both outputs are
        /// -1 whenever the result is false.
        /// </summary>
        public static bool ParseID(string id, out int pciBus, out int pciDevice)
        {
            pciBus = -1;
            pciDevice = -1;

            if (string.IsNullOrWhiteSpace(id))
                return false;

            var tmp = id.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            if (tmp == null || tmp.Length != 2)
                return false;

            if (int.TryParse(tmp[0], out int busId) && int.TryParse(tmp[1], out int deviceId))
            {
                pciBus = busId;
                pciDevice = deviceId;
                return true;
            }

            return false;
        }

        /// <summary>
        /// These are writable static fields holding resource text. Name is compared against
        /// NvDevice_Default to decide the "default" ID and display text, so reassigning it changes
        /// that match for every instance.
        /// </summary>
        public static string NvDevice_Unknown = Resources.Unknown;
        public static string NvDevice_Invalid = Resources.Invalid;
        public static string NvDevice_Default = Resources.Default;

        public string Name { get; set; }

        public int PCIBusID { get; private set; }

        public int PCIDeviceID { get; private set; }

        public string DisplayName { get { return ToString(); } }

        /// <summary>
        /// Example: bus 3 and device 0 give "3:0", which ParseID reads back. A device named
        /// NvDevice_Default gives "default", which ParseID rejects because it has no ':'.
        /// </summary>
        public string ID
        {
            get
            {
                if (NvDevice_Default.Equals(Name))
                    return "default";
                return PCIBusID.ToString() + ":" + PCIDeviceID.ToString();
            }
        }

        /// <summary>
        /// Name is the default text and both PCI numbers are -1, so ID is "default" and ToString
        /// shows the name rather than the invalid text.
        /// </summary>
        public NvDevice() : this(NvDevice_Default, -1, -1)
        {
        }

        public NvDevice(string name, int pciBus, int pciDevice)
        {
            Update(name, pciBus, pciDevice);
        }

        private void Update(string name, int pciBus, int pciDevice)
        {
            this.Name = name;
            this.PCIBusID = pciBus;
            this.PCIDeviceID = pciDevice;
        }

        /// <summary>
        /// An ID holds no name, so a successful parse sets Name to the unknown text. On failure the
        /// device keeps its previous values.
        /// </summary>
        public bool LoadFromId(string id)
        {
            int bus = -1, device = -1;
            if (ParseID(id, out bus, out device))
            {
                Name = NvDevice_Unknown;
                PCIBusID = bus;
                PCIDeviceID = device;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies name, bus and device into dest through the private setter path; a null dest does
        /// nothing.
        /// </summary>
        public void CloneTo(NvDevice dest)
        {
            dest?.Update(Name, PCIBusID, PCIDeviceID);
        }

        /// <summary>
        /// The default check comes first, so a default device with -1 numbers still shows its name.
        /// Otherwise a blank name or either number at -1 gives the invalid text. Example: "Card" on
        /// bus 1, slot 0 gives "Card (PCI bus: 1, slot: 0)".
        /// </summary>
        public override string ToString()
        {
            if (NvDevice_Default.Equals(Name))
                return Name;
            if (string.IsNullOrWhiteSpace(Name) || PCIBusID == -1 || PCIDeviceID == -1)
                return NvDevice_Invalid;
            return string.Format("{0} (PCI bus: {1}, slot: {2})", Name, PCIBusID, PCIDeviceID);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NvDevice);
        }

        /// <summary>
        /// Only ID is compared. Two devices on the same bus and slot are equal even with different
        /// names, and all default-named devices are equal to each other.
        /// </summary>
        public bool Equals(NvDevice other)
        {
            if (other == null)
                return false;

            return other.ID.Equals(this.ID);
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, so equal devices hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }

    [Serializable]
    [Obfuscation]
    public class RTSPServerDiag
    {
        public int PortNr;
        /// <summary>
        /// Holds the RTSPStatus value as an int; the Status property casts it in both directions.
        /// </summary>
        private int status;

        public RTSPStatus Status
        {
            get { return (RTSPStatus)status; }
            set { status = (int)value; }
        }

        public string ErrorMessage;
    }

    [Serializable]
    [Obfuscation]
    public class TimeSyncInfo
    {
        public TimeSyncMode Mode;
        public bool Active;
        public bool Valid;
        public DateTime SyncTimeUtc;
        public float OffsetFromSource;
        public float SysClockAdjustment;
        public object SourceDiag;
    }

    [Serializable]
    [Obfuscation]
    public class PTPDiag
    {
        public string Status;
        public float OffsetFromMaster;
        public float OffsetFromMasterFiltered;
        public byte[][] ForeignMasterAddress;
        public int PortState;
        public int NumberForeignRecords;
        public int BestForeignMasterIndex;
        public int SyncMsgCounter;
        public int FollowupMsgCounter;
        public int DelayReqMsgCounter;
        public int DelayRespMsgCounter;
        public int ManagementMsgCounter;
        public int AnnounceMsgCounter;
        public int PeerDelayReqMsgCounter;
        public int PeerDelayRespMsgCounter;
        public int PeerDelayRespFollowupMsgCounter;
    }

    [Serializable]
    [Obfuscation]
    public class CCServerSupportFileResult
    {
        public int status;
        public string File;
        /// <summary>
        /// Fields marked OptionalField may be absent from a serialized stream;
        /// OnDeserializingMethod sets their values beforehand.
        /// </summary>
        [OptionalField()]
        public long FileSize;
        public string ErrorMessage;

        [OptionalField()]
        public int RequestId;

        [OptionalField()]
        public string StatusMessage;

        [OptionalField()]
        public int Progress;

        /// <summary>
        /// A new result starts as Error with RequestId -1 until a caller fills it in.
        /// </summary>
        public CCServerSupportFileResult()
        {
            Status = CCServerSupportFileStatus.Error;
            File = string.Empty;
            FileSize = 0;
            ErrorMessage = string.Empty;
            StatusMessage = string.Empty;
            Progress = 0;
            RequestId = -1;
        }

        /// <summary>
        /// Runs before stored fields are read. Optional fields missing from the stream keep these
        /// values, which match the constructor, instead of being left at type defaults.
        /// </summary>
        [OnDeserializing()]
        internal void OnDeserializingMethod(StreamingContext context)
        {
            FileSize = 0;
            RequestId = -1;
            StatusMessage = string.Empty;
            Progress = 0;
        }

        /// <summary>
        /// Backed by the public int field status, so the value is serialized as a number.
        /// </summary>
        public CCServerSupportFileStatus Status
        {
            get
            {
                return (CCServerSupportFileStatus)status;
            }
            set
            {
                status = (int)value;
            }
        }
    }


    [Serializable]
    [Obfuscation]
    public class RequestCreateSupportFile
    {
        public int RequestId;

        /// <summary>
        /// -1 matches the RequestId default of CCServerSupportFileResult.
        /// </summary>
        public RequestCreateSupportFile()
        {
            RequestId = -1;
        }
    }

    [Serializable]
    [Obfuscation]
    public class RequestContainsFormatChange
    {
        public RequestContainsFormatChange() { }
        public RequestContainsFormatChange(string cameraId, long from, long to)
        {
            CameraId = cameraId;
            From = from;
            To = to;
        }

        public string CameraId { get; set; }
        public long From { get; set; }
        public long To { get; set; }
    }

    [Serializable]
    [Obfuscation]
    public class UsbDiscoveryResult
    {
        [Serializable]
        [Obfuscation]
        public class Device
        {
            public Device(string name, string sdkName, string unique)
            {
                Name = name;
                SdkName = sdkName;
                UniqueId = unique;
            }

            public string Name;

            public string SdkName;

            public string UniqueId;
        }

        /// <summary>
        /// The list is created with the object and has no setter; callers add devices to it.
        /// </summary>
        public List<Device> FoundDevices { get; } = new List<Device>();
    }
}
