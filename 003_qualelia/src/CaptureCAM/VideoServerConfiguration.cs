/*
 * Holds the whole video server configuration, made of server-wide sections and a list of camera
 * configurations, and converts it to and from XML files or strings. Loading reads the
 * Configuration element. If its Version is not 5, or a camera Type falls outside 1 to 17, the
 * object becomes read-only and keeps the serialized XML, which SaveToXml then writes back in place
 * of the members. ServerIsV4 is set on load or by a serialize overload; it decides whether
 * EnforceValidation is written and is pushed into each camera before saving. EnableEditing clears
 * read-only on the object and on every section present.
 */
using System;
using System.Collections.Generic;
using System.Text;
using qualelia.CaptureCAM.Utility;
using System.Xml;
using System.IO;

namespace qualelia.CaptureCAM {
  
  public class VideoServerConfiguration {
    /// <summary>
    /// Schema version; a loaded configuration with any other value becomes read-only.
    /// </summary>
    private const int Version = 5;
    /// <summary>
    /// XML captured by a read-only load and written back verbatim by SaveToXml.
    /// </summary>
    private string savedConfig;

    public bool ReadOnly { get; private set; }

    /// <summary>
    /// Both lists start empty so that Clear and Count never meet null. Every section stays null
    /// until it is loaded or created.
    /// </summary>
    private VideoServerConfiguration()
    {
      ReadOnly = false;
      savedConfig = String.Empty;
      Cameras = new List<CameraConfig>();
      CamIdsMarkedForStorageDeletion = new List<string>();
    }

    /// <summary>
    /// Fills every section with its default instance and leaves Cameras empty; DebugSettings stays
    /// null.
    /// </summary>
    public static VideoServerConfiguration CreateDefaultConfiguration(bool bServerIsV4)
    {
      VideoServerConfiguration config = new VideoServerConfiguration();
      config.ServerIsV4 = bServerIsV4;
      config.GeneralSettings = new GeneralServerConfig();
      config.PdaComm = new PdaCommConfig();
      config.Snmp = new SNMPConfig();
      config.LiveViewPriorities = new SACPriorityConfig();
      config.PTP = new PTPConfig();
      config.GlobalCameraSettings = new GeneralCameraConfig();
      config.ExportSettings = new ExportConfig();
      config.RtspServerConfig = new RtspServerConfig();
      return config;
    }

    #region Members

    #region load and store

    /// <summary>
    /// Inside this class, only CopyValidMembersTo touches this, by copying it.
    /// </summary>
    public bool CreatedFromFile { get; set; }

    /// <summary>
    /// Sections absent from the loaded XML stay null, hence the checks. savedConfig is kept.
    /// </summary>
    public void EnableEditing()
    {
      ReadOnly = false;
     if(GeneralSettings != null) GeneralSettings.EnableEditing();
     if(PdaComm != null) PdaComm.EnableEditing();
     if(Snmp != null) Snmp.EnableEditing();
     if(LiveViewPriorities != null) LiveViewPriorities.EnableEditing();
     if(PTP != null) PTP.EnableEditing();
     if(GlobalCameraSettings != null) GlobalCameraSettings.EnableEditing();
     if(ExportSettings != null) ExportSettings.EnableEditing();
     if(RtspServerConfig != null) RtspServerConfig.EnableEditing();
     
     if (Cameras != null) {
       foreach(CameraConfig camera in Cameras) 
         camera.EnableEditing();
     }
    }
    
    /// <summary>
    /// Serialises concurrent saves of the same instance only.
    /// </summary>
    private readonly object fileSaveLock = new object();
    /// <summary>
    /// Creates the target directory when needed, builds indented XML with the encryption flag set,
    /// and writes it as UTF-16.
    /// </summary>
    public void SaveToFile(string fileName)
    {
      lock (fileSaveLock) {
        string dir = Path.GetDirectoryName(fileName);
        if(!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
          Directory.CreateDirectory(dir);
        
        StringBuilder sb = new StringBuilder();
        using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
          SaveToXml(writer, true);
        System.IO.File.WriteAllText(fileName, sb.ToString(), System.Text.Encoding.Unicode);
      }
    }

    /// <summary>
    /// Sections that are null are omitted. The deletion list is written only when it is non-empty.
    /// Cameras marked for delete are left out, so they disappear from the saved file.
    /// </summary>
    private void SaveToXml(XmlWriter writer, bool useAesEncryption)
    {
      if (ReadOnly)
      {
        writer.WriteRaw(this.savedConfig);
        return;
      }
      writer.WriteStartElement("Configuration");
      XmlHelper.AddElement(writer, "Version", Version); //update with schema version changes
      XmlHelper.AddElement(writer, "CheckIndexFileConsistency", CheckIndexFileConsistency);
      
      if (ServerIsV4)
        XmlHelper.AddElement(writer, "EnforceValidation", EnforceValidation);

      if(CamIdsMarkedForStorageDeletion.Count > 0)
        XmlHelper.AddElement(writer, "CamIdsMarkedForStorageDeletion", CamIdsMarkedForStorageDeletion);

      if (GeneralSettings != null)
        GeneralServerConfig.SaveToXml(writer, useAesEncryption, GeneralSettings);
      if (PdaComm != null)
        PdaCommConfig.SaveToXml(writer, PdaComm);
      if (Snmp != null)
        SNMPConfig.SaveToXml(writer, useAesEncryption, Snmp);
      if (LiveViewPriorities != null)
        SACPriorityConfig.SaveToXml(writer, LiveViewPriorities, "LivePriorities");
      if (PTP != null)
        PTPConfig.SaveToXml(writer, PTP);
      if (GlobalCameraSettings != null)
        GeneralCameraConfig.SaveToXml(writer, GlobalCameraSettings);
      if (RtspServerConfig != null)
        qualelia.CaptureCAM.RtspServerConfig.SaveToXml(writer, RtspServerConfig);
      if (ExportSettings != null)
        ExportSettings.SaveToXml(writer, false);

      writer.WriteStartElement("Cameras");
      foreach (CameraConfig camConfig in Cameras)
      {
        if (camConfig.IsMarkedForDelete)
          continue;
        // Sets the flag on the camera object itself, not only in the output.
        camConfig.ServerIsV4 = ServerIsV4;
        camConfig.SaveToXml(writer, useAesEncryption);
      }
      writer.WriteEndElement();
      writer.WriteEndElement();
    }

    /// <summary>
    /// Takes the first Version element anywhere in the document, and "1" when there is none;
    /// decryption is on for versions above 2. Example: 5 gives true, 2 gives false. A non-numeric
    /// Version makes int.Parse throw.
    /// </summary>
    public void LoadFromFile(string fileName, bool serverIsV4)
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(fileName);
      XmlNode versionNode = doc.GetElementsByTagName("Version").Item(0);
      string version = versionNode != null ? versionNode.FirstChild.Value : "1";
      LoadFromXml(doc, serverIsV4, int.Parse(version) > 2);
    }

    #endregion

    /// <summary>
    /// Accepts either the document or the Configuration element itself and throws ArgumentException
    /// when neither is found. Cameras are cleared, but sections absent from the XML keep their
    /// previous values.
    /// </summary>
    private void LoadFromXml(XmlNode root, bool serverIsV4, bool useAesDecryption)
    {
      ServerIsV4 = serverIsV4;
      Cameras.Clear();
      #region read version
      if (root.Name != "Configuration")
      {
        root = root["Configuration"];
        if (root == null)
          throw new ArgumentException("Node", "Configuration");
      }
      
      if (XmlHelper.LoadElementInt(root, "Version", 1) != Version)
      {
        ReadOnly = true;
        this.savedConfig = XmlHelper.Serialize(root);
      }
      #endregion
      
      EnforceValidation = XmlHelper.LoadElementBool(root, "EnforceValidation", false);
      CheckIndexFileConsistency = XmlHelper.LoadElementBool(root, "CheckIndexFileConsistency", false);

      // Replaces the list with whatever the helper returns; SaveToXml later reads its Count.
      CamIdsMarkedForStorageDeletion = XmlHelper.LoadElementStringList(root, "CamIdsMarkedForStorageDeletion");
      
      XmlNode generalNode = root["GeneralServerConfig"];
      if(generalNode != null)
        GeneralSettings = GeneralServerConfig.LoadFromXml(generalNode, this.ReadOnly, useAesDecryption );
      XmlNode pdaCommNode = root["PdaComm"];
      if(pdaCommNode != null)
        PdaComm = PdaCommConfig.LoadFromXml(pdaCommNode, this.ReadOnly);
      XmlNode snmpNode = root["SNMPConfig"];
      if(snmpNode != null)
        Snmp = SNMPConfig.LoadFromXml(snmpNode, this.ReadOnly, useAesDecryption);
      XmlNode liveViewPrioritiesNode = root["LivePriorities"];
      if (liveViewPrioritiesNode != null)
        LiveViewPriorities = SACPriorityConfig.LoadFromXml(liveViewPrioritiesNode, this.ReadOnly);
      XmlNode ptpConfigNode = root["PTPConfig"];
      if (ptpConfigNode != null)
        PTP = PTPConfig.LoadFromXml(ptpConfigNode, this.ReadOnly);
      XmlNode globalCameraSettingsNode = root["GeneralCameraConfig"];
      if (globalCameraSettingsNode != null)
        GlobalCameraSettings = GeneralCameraConfig.LoadFromXml(globalCameraSettingsNode, this.ReadOnly);
      XmlNode rtspConfigNode = root["RTSPServerConfig"];
      if (rtspConfigNode != null)
        RtspServerConfig = qualelia.CaptureCAM.RtspServerConfig.LoadFromXml(rtspConfigNode, this.ReadOnly);
      XmlNode exportNode = root["ExportConfig"];
      if (exportNode != null)
        ExportSettings = new ExportConfig(exportNode, this.ReadOnly);

      #region Read cameraconfigs
      XmlNode camerasNode = root["Cameras"];
      if (camerasNode != null)
      {
        // Skips children that are not Camera elements, and those whose Type attribute is missing
        // or not an integer.
        foreach (XmlNode child in camerasNode.ChildNodes)
        {
          if (child.Name != "Camera")
            continue;
          XmlAttribute typeAttr = child.Attributes["Type"];
          if (typeAttr == null)
            continue;
          int type;
          if (!int.TryParse(typeAttr.Value, out type))
            continue;

          // For unknown camera types in the future we create a base CameraConfig instead of a specialized cameraconfig.
          if ((type < 1) || (type >= 18))
          {
            // Example: Type="18" turns the whole configuration read-only and loads that camera as
            // Unknown.
            ReadOnly = true;
            this.savedConfig = XmlHelper.Serialize(root);
            type = (int)CameraType.Unknown;
          }
          // create the camconfig and add to collection
          CameraConfig camConfig = new CameraConfig((CameraType)type, ServerIsV4);
          // ReadOnly is passed as it stands now, so an unknown camera, and every camera after it,
          // loads read-only while earlier cameras do not.
          camConfig.LoadFromXml(child, this.ReadOnly, useAesDecryption);
          Cameras.Add(camConfig);
        }
      }
      #endregion

      // Builds the list of camera Ids that parse as integers and skips any others. Without a
      // PDASignalAssignment node, default assignments are created from that list; otherwise the
      // existing assignments are cleaned up against it.
      if (PdaComm != null) {
        List<int> cameraIDs = new List<int>();
        foreach (CameraConfig cam in Cameras) {
          int i;
          if (int.TryParse(cam.Id, out i))
            cameraIDs.Add(i);
        }
        if (pdaCommNode == null || pdaCommNode["PDASignalAssignment"] == null)
          PdaComm.SignalAssignments = PdaSignalConfig.CreateDefaultConfig(cameraIDs);
        else 
          PdaComm.SignalAssignments.CleanUpAssignments(cameraIDs);
      }
    }
    #endregion

    private bool ServerIsV4 { get; set; }

    /// <summary>
    /// Keeps the flag after the call, so later saves use it as well.
    /// </summary>
    public string SerializeToXml(bool indent, bool bServerIsV4)
    {
      ServerIsV4 = bServerIsV4;
      return SerializeToXml(indent);
    }

    public string SerializeToXml()
    {
      return SerializeToXml(false);
    }

    /// <summary>
    /// Writes without encryption, unlike SaveToFile. A StringBuilder target always yields UTF-16
    /// text, so the Encoding setting does not change the result.
    /// </summary>
    public string SerializeToXml(bool indent)
    {
      StringBuilder sb = new StringBuilder();

      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = indent;
      settings.Encoding = Encoding.Unicode;

      XmlWriter writer = XmlWriter.Create(sb, settings);
      SaveToXml(writer, false);
      writer.Close();

      return sb.ToString();
    }

    /// <summary>
    /// Loads with decryption off, which matches SerializeToXml writing without encryption.
    /// </summary>
    public static VideoServerConfiguration DeserializeFromXml(string xml, bool serverIsV4)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      VideoServerConfiguration result = new VideoServerConfiguration(); 
      result.LoadFromXml(doc, serverIsV4, false);
      return result;
    }

    /// <summary>
    /// Deep copy by a round trip through XML; a read-only source reproduces its saved XML. A null
    /// source gives null.
    /// </summary>
    public static VideoServerConfiguration Clone(VideoServerConfiguration org)
    {
      if (org == null)
        return null;

      return DeserializeFromXml(org.SerializeToXml(), org.ServerIsV4);
    }

    /// <summary>
    /// When this side is null, the result is true only if the other side is also null; otherwise
    /// the section's own IsSame decides. newConfig must not be null. The same pattern holds for
    /// each IsSame helper below.
    /// </summary>
    public bool IsSameGeneralSettingsConfig(VideoServerConfiguration newConfig)
    {
      if (GeneralSettings == null)
        return newConfig.GeneralSettings == null;
      return GeneralSettings.IsSame(newConfig.GeneralSettings);
    }

    public bool IsSamePdaConfig(VideoServerConfiguration newConfig)
    {
      if (PdaComm == null)
        return newConfig.PdaComm == null;
      return PdaComm.IsSame(newConfig.PdaComm);
    }

    public bool IsSameSnmpConfig(VideoServerConfiguration newConfig)
    {
      if (Snmp == null)
        return newConfig.Snmp == null;
      return Snmp.IsSame(newConfig.Snmp);
    }

    public bool IsSameLiveViewPrioritiesConfig(VideoServerConfiguration newConfig)
    {
      if (LiveViewPriorities == null)
        return newConfig.LiveViewPriorities == null;
      return LiveViewPriorities.IsSame(newConfig.LiveViewPriorities);
    }

    public bool IsSamePTPConfig(VideoServerConfiguration newConfig)
    {
      if (PTP == null)
        return newConfig.PTP == null;
      return PTP.IsSame(newConfig.PTP);
    }

    public bool IsSameGlobalCameraSettingsConfig(VideoServerConfiguration newConfig)
    {
      if (GlobalCameraSettings == null)
        return newConfig.GlobalCameraSettings == null;
      return GlobalCameraSettings.IsSame(newConfig.GlobalCameraSettings);
    }

    public bool IsSameExportSettingsConfig(VideoServerConfiguration newConfig)
    {
      if (ExportSettings == null)
        return newConfig.ExportSettings == null;
      return ExportSettings.IsSame(newConfig.ExportSettings);
    }

    public bool IsSameRtspServerConfig(VideoServerConfiguration newConfig)
    {
      if (RtspServerConfig == null)
        return newConfig.RtspServerConfig == null;
      return RtspServerConfig.IsSame(newConfig.RtspServerConfig);
    }

    /// <summary>
    /// Compares cameras only, position by position. The result is false when the other config is
    /// null or asks for validation, when the counts differ, when there are no cameras at all, or
    /// when any camera on the other side asks for validation. Sections are checked by the IsSame
    /// helpers above.
    /// </summary>
    public bool IsSame(VideoServerConfiguration newConfig)
    {
      if (newConfig == null || newConfig.EnforceValidation)
        return false;

      int otherCamCount = Cameras != null ? Cameras.Count : 0;
      int newConfigCamCount = newConfig.Cameras != null ? newConfig.Cameras.Count : 0;
      if (otherCamCount != newConfigCamCount)
        return false;

      // in a singleViewer environment a config may have zero cameras....
      if (otherCamCount == 0)
        return false;

      for (int i = 0; i < otherCamCount; i++)
      {
        if (newConfig.Cameras[i].EnforceValidation)
          return false;
        if (!this.Cameras[i].IsSame(newConfig.Cameras[i]))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Copies references, not copies: the destination shares section objects and the Cameras list
    /// with this instance. A null section here leaves the destination's section unchanged.
    /// DebugSettings, ServerIsV4 and CamIdsMarkedForStorageDeletion are not copied.
    /// </summary>
    public void CopyValidMembersTo(VideoServerConfiguration destConfig)
    {
      destConfig.ReadOnly = this.ReadOnly;
      destConfig.savedConfig = this.savedConfig;
      destConfig.CreatedFromFile = this.CreatedFromFile;
      destConfig.CheckIndexFileConsistency = this.CheckIndexFileConsistency;
      destConfig.EnforceValidation = this.EnforceValidation;

      if(this.GeneralSettings != null)
        destConfig.GeneralSettings = this.GeneralSettings;
      if (this.PdaComm != null)
        destConfig.PdaComm = this.PdaComm;
      if (this.Snmp != null)
        destConfig.Snmp = this.Snmp;
      if (this.LiveViewPriorities != null)
        destConfig.LiveViewPriorities = this.LiveViewPriorities;
      if (this.PTP != null)
        destConfig.PTP = this.PTP;
      if (this.GlobalCameraSettings != null)
        destConfig.GlobalCameraSettings = this.GlobalCameraSettings;
      if (this.ExportSettings != null)
        destConfig.ExportSettings = this.ExportSettings;
      if (this.RtspServerConfig != null)
        destConfig.RtspServerConfig = this.RtspServerConfig;
      destConfig.Cameras = this.Cameras;
    }

    /// <summary>
    /// A public field that CopyValidMembersTo can replace with a shared list.
    /// </summary>
    public List<CameraConfig> Cameras;
    public bool CheckIndexFileConsistency;
    public bool EnforceValidation;
    /// <summary>
    /// This class never saves, loads or copies it.
    /// </summary>
    public IList<DebugSetting> DebugSettings;
    public GeneralServerConfig GeneralSettings;
    public PdaCommConfig PdaComm;
    public SNMPConfig Snmp;
    public SACPriorityConfig LiveViewPriorities;
    public PTPConfig PTP;
    public GeneralCameraConfig GlobalCameraSettings;
    public ExportConfig ExportSettings;
    public RtspServerConfig RtspServerConfig;
    /// <summary>
    /// Must not be null when saving, because SaveToXml reads its Count.
    /// </summary>
    public List<string> CamIdsMarkedForStorageDeletion;
  }
}
