/*
 * Holds the editable settings of one camera and moves them to and from XML. The camera type
 * creates the matching Source object, and the constructor creates Storage, Stream and
 * DisplaySettings. LoadFromXml therefore expects an instance already built with the right type,
 * and fills each part in turn. When a read-only load is asked for, or the XML carries another
 * version, the raw XML is kept and SaveToXml writes it back unchanged. IsSame compares two configs
 * setting by setting and part by part. Clone copies a config by saving it to memory and loading
 * the result into a new instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace qualelia.CaptureCAM
{
    //This object contains all the configuration of a single camera, that is subject to change by the CaptureCAMServerSetup
    #region version history
    // 3: added storage v3
    // 2: stream instead of head + encryption
    // 1: initial version
    #endregion
    public class CameraConfig : ICCConfiguration
    {
        #region XML version
        /// <summary>
        /// Written as the Version element. On load, any other value, or a missing element read as
        /// 1, switches the whole config to read-only.
        /// </summary>
        private const int Version = 3;
        #endregion

        /// <summary>
        /// Raw XML of the Camera node, captured by LoadFromXml in read-only mode and written back
        /// verbatim by SaveToXml.
        /// </summary>
        private string savedConfig;

        #region ICCConfiguration Members

        /// <summary>
        /// Set to true only by LoadFromXml and cleared by EnableEditing. While it is true,
        /// SaveToXml ignores every field and writes savedConfig.
        /// </summary>
        public bool ReadOnly
        {
            get;
            private set;
        }
        #endregion

        #region CameraConfig Specific Members

        public string Id;
        protected CameraType camType;
        private string name;
        public string C21Name;
        public bool Enabled;
        public bool EnforceValidation;
        public List<string> Tags { get; set; }
        public List<string> TwoUserRuleGroups { get; set; }
        public CameraSourceConfig Source;
        public ICameraStorageConfig Storage;
        public CameraStreamConfig Stream;
        public List<AlternativeLiveSourceConfig> AlternativeLiveSources;
        public CameraDisplayConfig DisplaySettings;

        /// <summary>
        /// LoadFromXml does not fall back to this value: it uses the enum value 0 when the element
        /// is missing.
        /// </summary>
        private CameraRecordingMode camRecMode = CameraRecordingMode.Always;

        private bool enableLiveVideoWhenNotRecording = false;

        #endregion

        #region CameraConfig constructor, creator

        /// <summary>
        /// camType starts at the enum default, so passing that value makes the CamType setter
        /// return early and Source stays null. isV4 only picks the storage class; it does not set
        /// ServerIsV4.
        /// </summary>
        public CameraConfig(CameraType camType, bool isV4)
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            Tags = new List<string>();
            TwoUserRuleGroups = new List<string>();
            Enabled = true;
            CamType = camType;
            EnforceValidation = false;
            Storage = isV4 ? new CameraStorageConfigV4() : new CameraStorageConfig();
            Stream = new CameraStreamConfig();
            DisplaySettings = new CameraDisplayConfig();
            camRecMode = CameraRecordingMode.Always;
        }

        public CameraType CamType
        {
            get => camType;
            // Assigning a different type always replaces Source with a fresh default config, so
            // any source settings already loaded are discarded. Unknown and LastCameraType have no
            // case and keep the previous Source.
            set
            {
                if(camType == value) { return; }
                camType = value;
                switch(camType)
                {
                    case CameraType.PicoloAnalog:
                        Source = new PicoloDiligentSourceConfig();
                        break;
                    case CameraType.UxH264Analog:
                        Source = new UxH264SourceConfig();
                        break;
                    case CameraType.Axis:
                        Source = new AxisSourceConfig();
                        break;
                    case CameraType.CNBNetCam:
                        Source = new CNBNetCamSourceConfig();
                        break;
                    case CameraType.SonyNetCam:
                        Source = new SNCSourceConfig();
                        break;
                    case CameraType.GigE:
                        Source = new CGigECamSourceConfig(qualelia.Capture.GigE.GigESDK.MIL);
                        break;
                    case CameraType.PanasonicCam:
                        Source = new PanasonicSourceConfig();
                        break;
                    case CameraType.RTSPCam:
                    case CameraType.OnvifCam:
                        Source = new OnvifSourceConfig();
                        break;
                    case CameraType.VirtualMachineVisionCam:
                        Source = new Capture.MachineVision.MachineVisionSourceConfig();
                        break;
                    case CameraType.HMICam:
                        Source = new CaptureCAM.HMI.HMICameraConfig();
                        break;
                    case CameraType.GigE_CVB:
                        Source = new CCvbGigECamSourceConfig();
                        break;
                    case CameraType.GigE_eBUS:
                        Source = new CebusGigECamSourceConfig();
                        break;
                    case CameraType.GigE_eBUS_Slave:
                        Source = new CebusSlaveSourceConfig();
                        break;
                    case CameraType.EmbeddedVisionCam:
                        Source = new Capture.MachineVision.EmbeddedVisionConfig();
                        break;
                    case CameraType.OptrisThermalCam:
                        Source = new OptrisThermalConfig();
                        break;
                    case CameraType.LandThermalCam:
                        Source = new LandThermalConfig();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// RTSP and ONVIF types share OnvifSourceConfig in the CamType setter, and both count as
        /// virtual here.
        /// </summary>
        public bool IsVirtualCam
        {
            get
            {
                var t = CamType;
                return t == CameraType.RTSPCam || t == CameraType.OnvifCam || t == CameraType.VirtualMachineVisionCam || t == CameraType.EmbeddedVisionCam;
            }
        }
        public bool IsGigECam
        {
            get
            {
                var t = CamType;
                return t == CameraType.GigE || t == CameraType.GigE_eBUS || t == CameraType.GigE_eBUS_Slave;
            }
        }
        public bool IsThermalCam
        {
            get
            {
                var t = CamType;
                return t == CameraType.LandThermalCam || t == CameraType.OptrisThermalCam;
            }
        }

        public string Name
        {
            get => name;
            // Trims surrounding whitespace. Null and empty values are stored as given.
            set => name = !string.IsNullOrEmpty(value) ? value.Trim() : value;
        }

        public bool IsMarkedForDelete { get; set; }

        public CameraRecordingMode CamRecordingMode
        {
            get => camRecMode;
            set => camRecMode = value;
        }

        public bool IsDisplayOnlyCam
        {
            get => CamRecordingMode == CameraRecordingMode.Never;
        }

        public bool EnableLiveVideoWhenNotRecording
        {
            get => enableLiveVideoWhenNotRecording;
            set => enableLiveVideoWhenNotRecording = value;
        }

        public TwoUserRule TwoUserRule { get; set; }

        /// <summary>
        /// Example: a FrameDuration of 400000 gives 10000000 / 400000 = 25. The division truncates,
        /// so 333333 gives 30. A null Source or a duration of zero or less gives 0.
        /// </summary>
        public int FrameRate
        {
            get
            {
                if(Source != null && Source.FrameDuration > 0)
                {
                    return (int)(10000000L / Source.FrameDuration);
                }
                return 0;
            }
        }
        public string CamTypeText
        {
            get
            {
                return CamType.ToString();
            }
        }

        /// <summary>
        /// Clears read-only mode on this config and on each part, so SaveToXml writes from the
        /// fields again. savedConfig is kept but no longer used.
        /// </summary>
        public void EnableEditing()
        {
            ReadOnly = false;
            Source?.EnableEditing();
            Storage?.EnableEditing();
            Stream?.EnableEditing();
            DisplaySettings?.EnableEditing();
            if(AlternativeLiveSources != null)
            {
                foreach (var v in AlternativeLiveSources)
                    v.EnableEditing();
            }
        }

        #endregion
        /// <summary>
        /// Decides whether SaveToXml writes EnforceValidation. It is not saved or compared, and
        /// Clone does not copy it.
        /// </summary>
        public bool ServerIsV4 { get; set; } = false;

        #region Xml

        /// <summary>
        /// In read-only mode savedConfig already holds the whole Camera element, so no element is
        /// opened around it.
        /// </summary>
        public void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }
            writer.WriteStartElement("Camera");
            writer.WriteAttributeString("Type", ((int)CamType).ToString());

            Utility.XmlHelper.AddElement(writer, "Version", Version);
            Utility.XmlHelper.AddElement(writer, "Id", Id);
            Utility.XmlHelper.AddElement(writer, "Name", Name);
            Utility.XmlHelper.AddElement(writer, "Enabled", Enabled);
            if(ServerIsV4)
                Utility.XmlHelper.AddElement(writer, "EnforceValidation", EnforceValidation);
            
            if (C21Name != null)
                Utility.XmlHelper.AddElement(writer, "C21Name", C21Name);
            // A read-only part writes its own raw XML, which already includes its element, so the
            // wrapper is opened and closed only for editable parts. A null Source writes nothing,
            // and LoadFromXml then throws because the Source node is missing.
            if(Source != null)
            {
                if (!Source.ReadOnly)
                    writer.WriteStartElement(Source.XmlNodeName);
                Source.SaveToXml(writer, useAesEncryption);
                if (!Source.ReadOnly)
                    writer.WriteEndElement();
            }
            if (!Storage.ReadOnly)
                writer.WriteStartElement("Storage");
            Storage.SaveToXml(writer, useAesEncryption);
            if (!Storage.ReadOnly)
                writer.WriteEndElement();

            writer.WriteStartElement("Stream");
            Stream.SaveToXml(writer, useAesEncryption);
            writer.WriteEndElement();

            if (!DisplaySettings.ReadOnly)
                writer.WriteStartElement("DisplaySettings");
            DisplaySettings.SaveToXml(writer, useAesEncryption);
            if (!DisplaySettings.ReadOnly)
                writer.WriteEndElement();

            // An empty list writes no element and loads back as null, and IsSame counts null
            // against empty as a difference. Null entries are skipped.
            if (AlternativeLiveSources != null && AlternativeLiveSources.Count > 0)
            {
                writer.WriteStartElement("AlternativeLiveSources");
                foreach (var an in AlternativeLiveSources)
                {
                    if (an != null)
                        an.SaveToXml(writer, useAesEncryption);
                }
                writer.WriteEndElement();
            }

            // Enums are written as integers and cast back on load.
            Utility.XmlHelper.AddElement(writer, "CameraRecordingMode", (int)camRecMode);
            Utility.XmlHelper.AddElement(writer, "EnableLiveVideoWhenNotRecording", enableLiveVideoWhenNotRecording);
            Utility.XmlHelper.AddElement(writer, "Tags", Tags);

            Utility.XmlHelper.AddElement(writer, "TwoUserRule", (int)TwoUserRule);
            Utility.XmlHelper.AddElement(writer, "TwoUserRuleGroups", TwoUserRuleGroups);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Read-only mode is decided first, because every part below receives ReadOnly and keeps
        /// its own raw XML when it is set. Type value 0 also forces read-only, and then only Id and
        /// Name are loaded.
        /// </summary>
        public void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            if (bIsReadOnly || Utility.XmlHelper.LoadElementInt(root, "Version", 1) != Version || (int)CamType == 0)
            {
                ReadOnly = true;
                savedConfig = Utility.XmlHelper.Serialize(root);
            }

            // The current values are the defaults here, so a missing Id or Name element keeps
            // them.
            Id = Utility.XmlHelper.LoadElementString(root, "Id", Id);
            Name = Utility.XmlHelper.LoadElementString(root, "Name", Name);

            if (CamType == 0)
            {//for deleted camera only Ids needed
                return;
            }

            Enabled = Utility.XmlHelper.LoadElementBool(root, "Enabled", Enabled);
            // Unlike Enabled, a missing EnforceValidation or C21Name resets the value to false or
            // null.
            EnforceValidation = Utility.XmlHelper.LoadElementBool(root, "EnforceValidation", false);
            C21Name = Utility.XmlHelper.LoadElementString(root, "C21Name", null);

            // Source and Storage are required, and a missing node throws ArgumentException. Source
            // must already exist, which the CamType setter arranges for the types it lists.
            var sourceNode = root["Source"];
            if (sourceNode == null)
                throw new System.ArgumentException("Node", "Source");
            Source.LoadFromXml(sourceNode, ReadOnly, useAesDecryption);

            var storageNode = root["Storage"];
            if (storageNode == null)
                throw new System.ArgumentException("Node", "Storage");
            Storage.LoadFromXml(storageNode, ReadOnly, useAesDecryption);
            // Stream and DisplaySettings are optional and keep their current settings when their
            // node is absent.
            var streamNode = root["Stream"];
            if (streamNode != null)
                Stream.LoadFromXml(streamNode, ReadOnly, useAesDecryption);
            //fix bug 8826 for pulseCAM
            if (Stream.LiveStreamPortNr == -25950)
                Stream.LiveStreamPortNr -= int.Parse(Id);

            var displayNode = root["DisplaySettings"];
            if (displayNode != null)
                DisplaySettings.LoadFromXml(displayNode, ReadOnly, useAesDecryption);

            var alDisNode = root["AlternativeLiveSources"];
            if (alDisNode != null)
            {
                // Each entry is built from the loaded CamType and Source, so this step must run
                // after Source is loaded. Children with other names are skipped. Entries are
                // appended, so loading twice into one instance adds them again.
                foreach (System.Xml.XmlNode c in alDisNode.ChildNodes)
                {
                    if (alDisNode == null || c.Name != "AlternativeLiveSource") continue;
                    if (AlternativeLiveSources == null)
                        AlternativeLiveSources = new List<AlternativeLiveSourceConfig>();
                    var newAl = new AlternativeLiveSourceConfig(CamType, Source);
                    newAl.LoadFromXml(c, ReadOnly, useAesDecryption);
                    AlternativeLiveSources.Add(newAl);
                }
            }

            // A missing element gives the enum value 0, not the current mode.
            camRecMode = (CameraRecordingMode)Utility.XmlHelper.LoadElementInt(root, "CameraRecordingMode", 0);

            enableLiveVideoWhenNotRecording = Utility.XmlHelper.LoadElementBool(root, "EnableLiveVideoWhenNotRecording", enableLiveVideoWhenNotRecording);

            Tags = Utility.XmlHelper.LoadElementStringList(root, "Tags");

            TwoUserRule = (TwoUserRule)Utility.XmlHelper.LoadElementInt(root, "TwoUserRule", 0);
            TwoUserRuleGroups = Utility.XmlHelper.LoadElementStringList(root, "TwoUserRuleGroups");
        }

        /// <summary>
        /// Returns false as soon as one setting differs. Id, C21Name and ServerIsV4 are not
        /// compared. When this config has EnforceValidation set, it never counts as the same, even
        /// against itself.
        /// </summary>
        public bool IsSame(CameraConfig newConfig)
        {
            if (EnforceValidation)
                return false;
            if (Enabled != newConfig.Enabled)
                return false;
            if (camRecMode != newConfig.CamRecordingMode)
                return false;
            if (enableLiveVideoWhenNotRecording != newConfig.EnableLiveVideoWhenNotRecording)
                return false;
            if (camType != newConfig.CamType)
                return false;
            if (Name != newConfig.Name)
                return false;
            // Tag lists compare as sets, so order and duplicates are ignored: ["a","b"] matches
            // ["b","a","a"].
            if (Tags.Except(newConfig.Tags).Any() || newConfig.Tags.Except(Tags).Any())
                return false;
            if (TwoUserRule != newConfig.TwoUserRule)
                return false;
            if (TwoUserRuleGroups.Except(newConfig.TwoUserRuleGroups).Any() || newConfig.TwoUserRuleGroups.Except(TwoUserRuleGroups).Any())
                return false;
            if (!Storage.IsSame(newConfig.Storage))
                return false;
            if (!Stream.IsSame(newConfig.Stream))
                return false;
            if (!DisplaySettings.IsSame(newConfig.DisplaySettings))
                return false;
            // A null Source matches only another null Source.
            if (Source == null ? newConfig.Source != null : !Source.IsSame(newConfig.Source))
                return false;
            // Both lists must be null, or have the same count and match index by index, so order
            // matters here, unlike for tags.
            if ((AlternativeLiveSources == null) != (newConfig.AlternativeLiveSources == null) ||
                (AlternativeLiveSources != null && newConfig.AlternativeLiveSources != null && AlternativeLiveSources.Count != newConfig.AlternativeLiveSources.Count))
                return false;
            if (AlternativeLiveSources != null)
            {
                if (newConfig.AlternativeLiveSources == null)
                    return false;
                for (int i = 0; i < AlternativeLiveSources.Count; i++)
                {
                    AlternativeLiveSourceConfig my = AlternativeLiveSources[i];
                    AlternativeLiveSourceConfig other = newConfig.AlternativeLiveSources[i];
                    if (my == null && other != null)
                        return false;
                    if (my != null && other == null)
                        return false;
                    if (my != null && other != null && !my.IsSame(other))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes a deep copy by way of XML. Any exception is logged, and the method returns false
        /// with cloned set to null.
        /// </summary>
        public bool Clone(out CameraConfig cloned)
        {
            try
            {
                using (var ms = new System.IO.MemoryStream())
                {
                    System.Xml.XmlNode camNode;
                    System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                    settings.Encoding = new System.Text.UTF8Encoding(false);
                    // Fragment conformance writes no XML declaration. CloseOutput false keeps the
                    // stream open after the writer is disposed, and that disposal flushes the
                    // output before the stream is rewound.
                    settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
                    settings.CloseOutput = false;
                    using (var w = System.Xml.XmlWriter.Create(ms, settings))
                    {
                        // An editable save is wrapped in a root element so that the Camera element
                        // is found as its child below. A read-only save's raw Camera element
                        // becomes the document root itself.
                        if(!ReadOnly)
                            w.WriteStartElement("CameraConfig_Root");
                        // The copy is saved without encryption and loaded without decryption, so
                        // both sides match.
                        SaveToXml(w, false);
                        if (!ReadOnly)
                            w.WriteEndElement();
                    }

                    ms.Seek(0, System.IO.SeekOrigin.Begin);

                    var doc = new System.Xml.XmlDocument();
                    doc.Load(ms);
                    camNode = ReadOnly ? doc.DocumentElement : doc.DocumentElement["Camera"];

                    // The new instance gets a fresh Source of the same type before loading. Its
                    // ServerIsV4 stays false, and IsMarkedForDelete is not carried over.
                    cloned = new CameraConfig(camType, ServerIsV4);
                    cloned.LoadFromXml(camNode, ReadOnly, false);
                }
                return cloned != null;
            }
            catch(System.Exception exc)
            {
                Utility.Logging.HandleSilent(exc, "CameraConfig Clone");
            }
            cloned = null;
            return false;
        }
        #endregion

    }
}
