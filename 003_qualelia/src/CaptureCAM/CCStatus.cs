/*
 * Server status data and change detection. CCVersionUpgrade writes a framerate and stream summary
 * as nested XML. CCServerStateV4 packs the run state into the low byte and the license state into
 * the next byte of one int. CCStatus keeps both a legacy ServerState code and that V4 bit set, and
 * each run-state method works on one or the other according to bServerIsV4. DataCompare supplies
 * IsEqualWith extension overloads for statuses, licenses and camera lists, so callers can tell
 * whether new data differs from what they hold.
 */
using qualelia.CaptureCAM.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class CCVersionUpgrade
    {
        /// <summary>
        /// Contains framerate configuration for input cameras
        /// </summary>
        [DataMember]
        public List<CCFramerateConfig> FrameRateConfig { get; set; }

        /// <summary>
        /// Contains all current live stream connections
        /// </summary>
        [DataMember]
        public List<CCConnectedStream> LiveStreams { get; set; }

        /// <summary>
        /// Contains all current replay stream connections
        /// </summary>
        [DataMember]
        public List<CCConnectedStream> ReplayStreams { get; set; }

        /// <summary>
        /// Contains the number of PDA connections
        /// </summary>
        [DataMember]
        public int PdaConnections { get; set; }

        /// <summary>
        /// Summation of all camera frame rates
        /// </summary>
        [DataMember]
        public int TotalFrameRate { get; set; }

        /// <summary>
        /// A null list counts as 0, so SaveToXml can write the totals before checking the lists.
        /// </summary>
        public int TotalLiveStreams => LiveStreams == null ? 0 : LiveStreams.Count;

        public int TotalReplayStreams => ReplayStreams == null ? 0 : ReplayStreams.Count;

        /// <summary>
        /// Writes UpgradeInfo with the four totals followed by the FrameRateConfiguration,
        /// LiveStreams and ReplayStreams containers. A container is written empty when its list is
        /// null, so the element layout stays the same. Each entry is wrapped in a Camera or
        /// RemoteConnection element and fills it with its own SaveToXml.
        /// </summary>
        public void SaveToXml(XmlWriter writer)
        {

            writer.WriteStartElement("UpgradeInfo");
            XmlHelper.AddElement(writer, "TotalFPS", TotalFrameRate);
            XmlHelper.AddElement(writer, "TotalLiveStreams", TotalLiveStreams);
            XmlHelper.AddElement(writer, "TotalReplayStreams", TotalReplayStreams);
            XmlHelper.AddElement(writer, "PDAConnections", PdaConnections);

            writer.WriteStartElement("FrameRateConfiguration");
            if (FrameRateConfig != null)
            {
                foreach (var config in FrameRateConfig)
                {
                    writer.WriteStartElement("Camera");
                    config.SaveToXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            writer.WriteStartElement("LiveStreams");
            if (LiveStreams != null)
            {
                foreach (var conn in LiveStreams)
                {
                    writer.WriteStartElement("RemoteConnection");
                    conn.SaveToXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ReplayStreams");
            if (ReplayStreams != null)
            {
                foreach (var conn in ReplayStreams)
                {
                    writer.WriteStartElement("RemoteConnection");
                    conn.SaveToXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

    }

    [DataContract]
    public class CCFramerateConfig
    {
        [DataMember]
        public string CameraId { get; set; }

        [DataMember]
        public string CameraName { get; set; }

        [DataMember]
        public string CameraType { get; set; }

        [DataMember]
        public int FrameRate { get; set; }

        /// <summary>
        /// Writes only child elements; the caller opens and closes the enclosing Camera element.
        /// </summary>
        public void SaveToXml(XmlWriter writer)
        {
            XmlHelper.AddElement(writer, "CamId", CameraId);
            XmlHelper.AddElement(writer, "CamName", CameraName);
            XmlHelper.AddElement(writer, "CamType", CameraType);
            XmlHelper.AddElement(writer, "FPS", FrameRate);
        }
    }

    [DataContract]
    public class CCConnectedStream
    {
        [DataMember]
        public string RemoteHost { get; set; }

        [DataMember]
        public int RemotePort { get; set; }

        /// <summary>
        /// Writes Host and Port into the RemoteConnection element the caller opened.
        /// </summary>
        public void SaveToXml(XmlWriter writer)
        {
            XmlHelper.AddElement(writer, "Host", RemoteHost);
            XmlHelper.AddElement(writer, "Port", RemotePort);
        }

    }

    /// <summary>
    /// Run bits 1, 2, 4 and 8 sit in the low byte and license bits 256 to 4096 sit under
    /// LicensedMask. Pending is 10 (Starting|Stopping), Connected is 6 (Starting|Running) and
    /// Expired is 7168, the three expiry bits combined.
    /// </summary>
    public static class CCServerStateV4
    {
        public const int Stopped = 1;
        public const int Starting = 2;
        public const int Running = 4;
        public const int Stopping = 8;
        public const int Pending = Starting | Stopping;
        public const int Connected = Starting | Running;
        public const int Licensed = 256;
        public const int Demo = 512;
        public const int ExpiredLicense = 1024;
        public const int ExpiredDemo = 2048;
        public const int ExpiredEup = 4096;
        public const int Expired = ExpiredLicense | ExpiredDemo | ExpiredEup;
        public const int LicensedMask = 0xFF00;

        /// <summary>
        /// Keeps the license byte and replaces the run bits. Example: current 260
        /// (Licensed|Running) with new Stopping (8) gives 256|8 = 264. newState is ORed in without
        /// a mask, so it must hold only run bits.
        /// </summary>
        public static int SetRunStatus(int currState, int newState)
        {
            return (currState & LicensedMask) | newState;
        }

        public static int SetLicenseStatus(int currState, int newState)
        {
            // Keeps the run byte and replaces the license bits. Example: current 260 with new Demo
            // (512) gives 4|512 = 516.
            return (currState & 0xFF) | newState;
        }
    }

    [DataContract]
    public class CCStatus
    {
        /// <summary>
        /// Legacy run code used when the server is not V4: 0 stopped, 1 starting, 2 running, 3
        /// stopping, as set by SetRunStatus.
        /// </summary>
        [DataMember]
        public int ServerState;

        [DataMember]
        public CameraStatus[] Cameras;

        /// <summary>
        /// Specifies the current server mode (e.g. pda lock function)
        /// </summary>
        [DataMember]
        public int ServerMode;

        [DataMember]
        public CCConfigState ConfigState;

        [DataMember]
        public int ServerStateV4;

        [DataMember]
        public string ServerAlias;

        /// <summary>
        /// Starts as stopped in both forms: legacy code 0 and the V4 Stopped bit. ConfigState and
        /// ServerAlias stay null.
        /// </summary>
        public CCStatus()
        {
            Cameras = new CameraStatus[0];
            ServerState = 0;
            ServerStateV4 = CCServerStateV4.Stopped;
            ServerMode = 0;
        }

        /// <summary>
        /// The copy does not take ConfigState; Cameras stays null when the source
        /// has none, and a null camera entry throws on Clone.
        /// </summary>
        public CCStatus(CCStatus orig)
        {
            ServerState = orig.ServerState;
            ServerMode = orig.ServerMode;
            ServerStateV4 = orig.ServerStateV4;
            ServerAlias = orig.ServerAlias;
            if (orig.Cameras != null)
            {
                Cameras = new CameraStatus[orig.Cameras.Length];
                for (int i = 0; i < Cameras.Length; i++)
                {
                    Cameras[i] = orig.Cameras[i].Clone(true);
                }
            }
        }

        private void SetRunStatusV4(int newState)
        {
            ServerStateV4 = CCServerStateV4.SetRunStatus(ServerStateV4, newState);
        }

        public void SetLicenseStatusV4(int newState)
        {
            ServerStateV4 = CCServerStateV4.SetLicenseStatus(ServerStateV4, newState);
        }

        /// <summary>
        /// Checks both forms whatever the server type: a V4 Starting or Running bit, or legacy code
        /// 1 or 2. A freshly constructed status (V4 = 1, legacy = 0) is not alive.
        /// </summary>
        public bool IsAlive()
        {
            if ((ServerStateV4 & CCServerStateV4.Connected) != 0)
                return true;
            if (ServerState == 2 || ServerState == 1)
                return true;
            return false;
        }

        /// <summary>
        /// For V4, every bit of the mapped flag must be set, so Running is found even when license
        /// bits are also set. For legacy, the code must match exactly. States not listed map to
        /// Stopped (V4) or 0 (legacy).
        /// </summary>
        public bool CheckRunStatus(ServerRunState state, bool bServerIsV4)
        {
            if (bServerIsV4)
            {
                int newState = CCServerStateV4.Stopped;
                switch (state)
                {
                    case ServerRunState.Running:
                        newState = CCServerStateV4.Running;
                        break;
                    case ServerRunState.Starting:
                        newState = CCServerStateV4.Starting;
                        break;
                    case ServerRunState.Stopping:
                        newState = CCServerStateV4.Stopping;
                        break;
                }
                return (ServerStateV4 & newState) == newState;
            }
            else
            {
                int newState = 0;
                switch (state)
                {
                    case ServerRunState.Running:
                        newState = 2;
                        break;
                    case ServerRunState.Starting:
                        newState = 1;
                        break;
                    case ServerRunState.Stopping:
                        newState = 3;
                        break;
                }

                return ServerState == newState;
            }
        }


        /// <summary>
        /// V4 changes only the run bits and keeps the license bits. Legacy overwrites the whole
        /// code.
        /// </summary>
        public void SetRunStatus(ServerRunState state, bool bServerIsV4)
        {
            if (bServerIsV4)
            {
                switch (state)
                {
                    case ServerRunState.Running:
                        SetRunStatusV4(CCServerStateV4.Running);
                        break;
                    case ServerRunState.Starting:
                        SetRunStatusV4(CCServerStateV4.Starting);
                        break;
                    case ServerRunState.Stopping:
                        SetRunStatusV4(CCServerStateV4.Stopping);
                        break;
                    default:
                        SetRunStatusV4(CCServerStateV4.Stopped);
                        break;
                }
            }
            else
            {
                switch (state)
                {
                    case ServerRunState.Running:
                        ServerState = 2;
                        break;
                    case ServerRunState.Starting:
                        ServerState = 1;
                        break;
                    case ServerRunState.Stopping:
                        ServerState = 3;
                        break;
                    default:
                        ServerState = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the raw int of whichever form the caller says the server uses.
        /// </summary>
        public int GetServerStatus(bool bServerIsV4)
        {
            return (bServerIsV4 ? ServerStateV4 : ServerState);
        }
    }

    [DataContract]
    public class CCConfigState
    {
        /// <summary>
        /// IsOk is false after both Clear and SetError; only SetSuccess sets it.
        /// </summary>
        [DataMember]
        public bool IsOk;

        [DataMember]
        public string Message;

        [DataMember]
        public string Details;

        public void Clear()
        {
            IsOk = false;
            Message = string.Empty;
            Details = string.Empty;
        }

        public void SetError(string error, string details)
        {
            IsOk = false;
            Message = error;
            Details = details;
        }

        public void SetSuccess()
        {
            IsOk = true;
            Message = string.Empty;
            Details = string.Empty;
        }

        /// <summary>
        /// Depends on Message only, so SetError with a null or empty error leaves IsErrorSet false
        /// even though IsOk is false.
        /// </summary>
        public bool IsErrorSet => !string.IsNullOrEmpty(Message);
    }


    public static class DataCompare
    {
        public static bool IsEqualWith(this CCStatus status1, CCStatus status2, bool serverIsV4)
        {
            if (ReferenceEquals(status1, status2))
                return true;

            if (status1 == null || status2 == null)
                return false;

            // The ServerStatus property is always compared and updated because the ServerState is often changed internally and this  
            // should be shown on the UI, but the information from ServerStateV4 is invalid for the old ccServer
            if (serverIsV4)
            {
                if (status1.ServerStateV4 != status2.ServerStateV4)
                    return false;
            }
            else
            {
                if (status1.ServerState != status2.ServerState)
                    return false;
            }
            // Cameras binds to the CameraStatus[] overload, which compares by index, so camera
            // order matters here. ServerAlias uses case-sensitive ==.
            return status1.ServerMode == status2.ServerMode
                 && status1.Cameras.IsEqualWith(status2.Cameras)
                 && status1.ServerAlias == status2.ServerAlias;
        }

        /// <summary>
        /// Except uses default equality and drops duplicates, so order and repeat counts are
        /// ignored: [a, a, b] equals [b, a]. Two empty collections are equal.
        /// </summary>
        public static bool IsEqualWith<T>(this IEnumerable<T> coll1, IEnumerable<T> coll2)
        {
            if (ReferenceEquals(coll1, coll2))
                return true;

            if (coll1 == null || coll2 == null)
                return false;

            List<T> exceptIn1 = coll1.Except(coll2).ToList(); //get valus that 1 has that 2 doesn't have
            List<T> exceptIn2 = coll2.Except(coll1).ToList();  //get values that 2 has hat 1 doesn't have

            return !exceptIn1.Any() && !exceptIn2.Any();
        }

        /// <summary>
        /// When IsWibu is set, or both sides have WibuOptions, it compares identity and maintenance
        /// fields, the options by position and LicenseUsage, then returns without the V4 checks.
        /// Otherwise it compares the plain license fields and, for a V4 server, also compares
        /// rates, stream counts, maintenance fields and LicenseUsage.
        /// </summary>
        public static bool IsEqualWith(this LicenseInfo inf1, LicenseInfo inf2, bool serverIsV4)
        {
            if (ReferenceEquals(inf1, inf2))
                return true;

            if (inf1 == null || inf2 == null)
                return false;
            if (inf1.IsWibu != inf2.IsWibu)
                return false;

            // && binds tighter than ||, so this reads IsWibu || (both option counts > 0). IsWibu
            // already matches on both sides at this point.
            if (inf1.IsWibu || inf1.WibuOptions.Count > 0 && inf2.WibuOptions.Count > 0)
            {
                if (inf1.HwID != inf2.HwID || inf1.SerialNr != inf2.SerialNr || inf1.Location != inf2.Location || inf1.Customer != inf2.Customer ||
                    inf1.EupCC != inf2.EupCC || inf1.EupState != inf2.EupState || inf1.BuildDays != inf2.BuildDays ||
                    inf1.DongleType != inf2.DongleType)
                    return false;
                // Counts must match before the loop, which indexes both lists with the same i.
                if (inf1.WibuOptions.Count != inf2.WibuOptions.Count)
                    return false;

                for (int i = 0; i < inf1.WibuOptions.Count; i++)
                {
                    if (!inf1.WibuOptions[i].IsSame(inf2.WibuOptions[i]))
                        return false;
                }
                if (!inf1.LicenseUsage.IsSame(inf2.LicenseUsage))
                    return false;
                return true;
            }
            else
            {
                // Reached when neither side is IsWibu and at least one has no options, so passing
                // this count check means both have none.
                if (inf1.WibuOptions.Count != inf2.WibuOptions.Count)
                    return false;
                // HwID, Location and Customer ignore case here but are compared case-sensitively
                // in the branch above. Options and DemoOptions are compared element by element in
                // order.
                if (inf1.DongleAvailable != inf2.DongleAvailable || !string.Equals(inf1.HwID, inf2.HwID, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(inf1.Location, inf2.Location, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(inf1.Customer, inf2.Customer, StringComparison.OrdinalIgnoreCase) ||
                    !inf1.Options.AsSpan().SequenceEqual(inf2.Options) ||
                    !inf1.DemoOptions.AsSpan().SequenceEqual(inf2.DemoOptions) ||
                    inf1.Cameras != inf2.Cameras || inf1.TimeLimit != inf2.TimeLimit || inf1.DemoTimeLimit != inf2.DemoTimeLimit)
                    return false;
            }

            if (serverIsV4)
            {
                if (inf1.FrameRate != inf2.FrameRate || inf1.LiveStreams != inf2.LiveStreams || inf1.HasServerLicense != inf2.HasServerLicense ||
                    inf1.EupCC != inf2.EupCC || inf1.EupState != inf2.EupState || inf1.EupGraceActive != inf2.EupGraceActive ||
                    inf1.EupGraceDays != inf2.EupGraceDays)
                {
                    return false;
                }

                // Same reference, including both null, counts as equal; exactly one null counts as
                // different.
                if (ReferenceEquals(inf1.LicenseUsage, inf2.LicenseUsage))
                {
                    return true;
                }
                else
                {
                    if (inf1.LicenseUsage == null || inf2.LicenseUsage == null)
                        return false;
                    return inf1.LicenseUsage.IsSame(inf2.LicenseUsage);
                }
            }

            return true;
        }

        /// <summary>
        /// Arrays must have the same length and match at each index; a reordered array is
        /// different.
        /// </summary>
        public static bool IsEqualWith(this CameraStatus[] cams1, CameraStatus[] cams2)
        {
            if (ReferenceEquals(cams1, cams2))
                return true;

            if (cams1 == null || cams2 == null)
                return false;

            if (cams1.Length != cams2.Length)
                return false;

            for (int i = 0; i < cams1.Length; i++)
            {
                if (!cams1[i].IsEqualWith(cams2[i]))
                    return false;
            }
            return true;
        }

        public static bool IsEqualWith(this CameraStatus cam1, CameraStatus cam2)
        {
            if (ReferenceEquals(cam1, cam2))
                return true;

            if (cam1 == null || cam2 == null)
                return false;

            // Only Id, ignoring case, and State are compared; other camera fields do not count as
            // a change.
            return string.Equals(cam1.Id, cam2.Id, StringComparison.OrdinalIgnoreCase) &&
                   cam1.State == cam2.State;
        }
    }

}
