/*
 * Stand-in for the CodeMeter runtime API (WIBU-SYSTEMS licence runtime) that 001's
 * WibuDongleReader calls. Written from those calls only: it always answers that no CodeMeter
 * runtime is installed, so no session is opened and no container, licence, receipt or update
 * is ever produced.
 */
using System;

namespace CodeMeter
{
    public class Api
    {
        public Api() { }

        public HCMSysEntry CmAccess2(CmAccessOption option, CmAccess2 access) => null;
        public Version CmGetVersion(HCMSysEntry entry) => null;
        public ErrorCodes2 CmGetLastErrorCode2() => ErrorCodes2.ERRCM2_NOCODEMETERRUNTIME;
        public string CmGetLastErrorText() => "No CodeMeter runtime installed";

        public bool CmLtCreateContext(HCMSysEntry entry, CmLtFlags flags, CmLtRequest request, object extra, out byte[] data)
        {
            data = null;
            return false;
        }

        public bool CmLtCreateReceipt(HCMSysEntry entry, CmLtFlags flags, CmLtRequest request, out byte[] data)
        {
            data = null;
            return false;
        }

        public bool CmLtImportUpdate(HCMSysEntry entry, CmLtFlags flags, byte[] data) => false;
        public CmBoxEntry2[] CmGetBoxContents2(HCMSysEntry entry, CmGetBoxContentsOption option, uint firmCode, CmBoxInfo box) => new CmBoxEntry2[0];
        public CmBoxInfo[] CmGetBoxes(HCMSysEntry entry, CmGetBoxesOption option) => new CmBoxInfo[0];
        public void CmRelease(HCMSysEntry entry) { }
        public object CmGetInfo(HCMSysEntry entry, CmGetInfoOption option) => null;
    }

    public class HCMSysEntry : IDisposable
    {
        public void Dispose() { }
    }

    public enum CmAccessOption { CM_ACCESS_LOCALONLY, CM_ACCESS_NETWORK }

    public class CmAccess
    {
        [Flags]
        public enum Option : uint { CM_ACCESS_READ_VERSION = 0x1, CM_ACCESS_NOUSERLIMIT = 0x100, CM_ACCESS_STRICT = 0x10000 }
    }

    public class CmAccess2
    {
        public CmAccess.Option Ctrl { get; set; }
        public uint FirmCode { get; set; }
        public uint ProductCode { get; set; }
        public ushort BoxMask { get; set; }
        public uint SerialNumber { get; set; }
        public string Servername { get; set; }
    }

    public class CmLtRequest
    {
        public uint FirmCode { get; set; }
        public Option Ctrl { get; set; }
        public enum Option { CM_ACT_LICENSE_CTRL_NONE }
    }

    public enum CmLtFlags { CM_NONE, CM_LICENSETRANSFER_CONTEXT_FILE }

    public enum ErrorCodes2 { ERRCM2_NOCODEMETERRUNTIME = 1 }

    [Flags]
    public enum CmGetBoxContentsOption { CM_GBCO_PROGRAMDEVICES = 1, CM_GBCO_SHOW_LOW = 2, CM_GBCO_SHOW_HIGH = 4, CM_GBCO_CLASS_EFFECTIVE = 8 }

    public enum CmGetBoxesOption { CM_GBO_ALL_BOXES }

    [Flags]
    public enum CmGetInfoOption { CM_GEI_TIME = 1, CM_GEI_EXPANDED = 2, CM_GEI_COMMUNICATION = 4, CM_GEI_BOX_INFO = 8, CM_GEI_ITEM_TEXT = 16, CM_GEI_ADDINFO = 32 }

    public enum GlobalEntryOption { CM_ENTRY_PROTDATA = 1, CM_ENTRY_PROTDATA_INCLUDE = 2 }

    public static class CmConvert
    {
        public static GlobalEntryOption ToGlobalEntryOption(uint ctrl) => (GlobalEntryOption)ctrl;
    }

    public class CmBoxInfo
    {
        public ushort BoxMask { get; set; }
        public uint SerialNumber { get; set; }
        public byte MajorVersion { get; set; }
        public byte MinorVersion { get; set; }
    }

    public class CmTime
    {
        /// <summary>
        /// Every CmTime gives DateTime.MinValue here, whatever it holds. The runtime's CmTime turns
        /// its own date and time fields into the DateTime.
        /// </summary>
        public DateTime GetDateTime() => DateTime.MinValue;
    }

    public class CmBoxTime
    {
        public CmTime SystemTime { get; set; }
        public CmTime BoxTime { get; set; }
        public CmTime CertifiedTime { get; set; }
    }

    public class CmCommunication
    {
        public string ComputerName { get; set; }
        public string IpV4Address { get; set; }
    }

    public class CmBoxEntry2
    {
        public uint SetEffectivePios { get; set; }
        public uint ProductCode { get; set; }
        public uint FeatureMap { get; set; }
        public uint UnitCounter { get; set; }
        public uint LicenseQuantity { get; set; }
        public CmTime MaintenancePeriodEnd { get; set; }
        public CmTime ExpirationTime { get; set; }
    }

    public class CmEntryData
    {
        public uint Ctrl { get; set; }
        public uint DataLen { get; set; }
        public byte[] Data { get; set; }
    }
}
