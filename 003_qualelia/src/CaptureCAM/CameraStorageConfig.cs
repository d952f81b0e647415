/*
 * Holds the storage settings for a camera and writes them to and reads them from XML elements
 * under a node the caller supplies. CameraStorageConfig keeps the volume share and the protected
 * share as integer percentages. CameraStorageConfigV4 stores each share as a StorageData amount
 * with a unit, and TryGetStorageBytes turns MB or GB amounts into a byte count. When V4 loads XML
 * with a Version other than 2, or the caller asks for read-only, it keeps the serialized XML, and
 * SaveToXml writes that text back unchanged. If either StorageData element is missing, V4 rebuilds
 * it from the legacy percentage elements.
 */
using qualelia.CaptureCAM.Utility;
using System;
using System.Xml;

namespace qualelia.CaptureCAM
{
  /// <summary>
  /// Codes that TryGetStorageBytes passes out: None (-1) goes with a successful byte count, and
  /// each other code says why no byte count could be given.
  /// </summary>
  public static class StorageErrorCodes
  {
    //Do not change the values of the storageerrorcodes
    public static int None = -1;
    /// <summary>
    /// Reported when the unit is Pct, so the caller has to apply the percentage itself.
    /// </summary>
    public static int UsePercentage = 0;
    /// <summary>
    /// Reported when the unit is none of Pct, MB or GB.
    /// </summary>
    public static int UnknownUnit = 1;
    /// <summary>
    /// Reported by the base class, which has no byte amounts at all.
    /// </summary>
    public static int PreV4Version = 2;
  }

  /// <summary>
  /// Base storage settings, with both shares held as whole percentages.
  /// </summary>
  public class CameraStorageConfig : ICameraStorageConfig, ICCConfiguration
  {
    public static int DefaultFileSize = 1024 * 1024; //1MB
    /// <summary>
    /// Raw XML kept by a read-only V4 load; SaveToXml writes it out verbatim in place of the live
    /// members.
    /// </summary>
    protected string savedConfig;
    private string directory;
    /// <summary>
    /// Matches the fallback that SetVolume uses for rejected input, so defaulting and rejecting
    /// give the same value.
    /// </summary>
    public int VolumePercentage = 1; //assume a default to start for first installation
    /// <summary>
    /// Matches the fallback that SetProtected uses for rejected input.
    /// </summary>
    public int ProtectedPercentage = 75; //assume a default to start for first installation

    public string SavedConfig => savedConfig;
    /// <summary>
    /// The base class only clears this, through EnableEditing; the V4 load and the V4 copy
    /// constructor are what set it.
    /// </summary>
    public bool ReadOnly { get; protected set; }

    public CameraStorageConfig()
    {
      FileSize = DefaultFileSize;
      LegacyProtectedDatabase = null;
      MaxTimeInWriterQueue = 10;
      MaxDays = MaxDaysProtected = -30;
      Enabled = true;
      // False makes SaveToXml write the integer percentage elements.
      UseConfigV4 = false;
    }

    #region virtual members

    /// <summary>
    /// The getter returns an empty string while disabled but keeps the stored path. Example:
    /// directory "D:\rec" with Enabled false reads as "", so SaveToXml, Compare and the V4 copy
    /// constructor all see "".
    /// </summary>
    public string Directory
    {
      get
      {
        if (!Enabled)
        {
          return string.Empty;
        }
        return directory;
      }
      set
      {
        directory = value;
      }
    }

    public string OldDirectory { get; set; }

    public int FileSize { get; set; }
    public int OriginalFileSize { get; set; }
    public string LegacyProtectedDatabase { get; set; }
    public int MaxTimeInWriterQueue { get; set; }
    public int MaxDays { get; set; }
    public int MaxDaysProtected { get; set; }
    public bool Enabled { get; set; }

    public bool UseConfigV4
    {
      get;
      protected set;
    }

    /// <summary>
    /// The base class always reports Pct with the integer percentage.
    /// </summary>
    public virtual double GetVolume(out StorageDataUnit unit)
    {
      unit = StorageDataUnit.Pct;
      return VolumePercentage;
    }
    public virtual double GetProtected(out StorageDataUnit unit)
    {
      unit = StorageDataUnit.Pct;
      return ProtectedPercentage;
    }

    /// <summary>
    /// Accepts only Pct values in (0, 100], truncated to int; every other value or unit resets to
    /// 1. Examples: 42.9 Pct gives 42; 0 Pct or 500 MB gives 1.
    /// </summary>
    public virtual void SetVolume(double amount, StorageDataUnit unit)
    {
      if (unit == StorageDataUnit.Pct &&
        amount > 0.0 && amount <= 100.0)
        VolumePercentage = (int)amount;
      else
        VolumePercentage = 1;
    }

    /// <summary>
    /// Unlike SetVolume, 0 is accepted; values outside [0, 100] or units other than Pct reset to
    /// 75. Examples: 0 gives 0; 120 gives 75.
    /// </summary>
    public virtual void SetProtected(double amount, StorageDataUnit unit)
    {
      if (unit == StorageDataUnit.Pct &&
        amount >= 0.0 && amount <= 100.0)
        ProtectedPercentage = (int)amount;
      else
        ProtectedPercentage = 75;
    }

    /// <summary>
    /// Requires the exact type, so a base instance never equals a V4 instance even when every field
    /// matches.
    /// </summary>
    public virtual bool IsSame(ICameraStorageConfig other)
    {
      if (other == null || other.GetType() != typeof(CameraStorageConfig))
        return false;
      return Compare((CameraStorageConfig)other);
    }

    /// <summary>
    /// A base config has no byte amount, so this always fails with PreV4Version.
    /// </summary>
    public virtual bool TryGetStorageBytes(bool forVolume, out ulong storagebytes, out int errorcode)
    {
      errorcode = StorageErrorCodes.PreV4Version;
      storagebytes = 0;
      return false;

    }

    public void EnableEditing()
    {
      ReadOnly = false;
    }
    #endregion

    #region (de)serialization
    /// <summary>
    /// The percentages are written only when UseConfigV4 is false, because V4 writes its shares as
    /// StorageData elements. OldDirectory, OriginalFileSize and LegacyProtectedDatabase are not
    /// written.
    /// </summary>
    public virtual void SaveToXml(XmlWriter writer, bool useAesEncryption)
    {
      XmlHelper.AddElement(writer, "Directory", Directory);
      if (!UseConfigV4)
      {
        XmlHelper.AddElement(writer, "VolumePercentage", VolumePercentage);
        XmlHelper.AddElement(writer, "ProtectedPercentage", ProtectedPercentage);
      }
      XmlHelper.AddElement(writer, "FileSize", FileSize);
      XmlHelper.AddElement(writer, "MaxTimeInWriterQueue", MaxTimeInWriterQueue);
      XmlHelper.AddElement(writer, "MaxDays", MaxDays);
      XmlHelper.AddElement(writer, "MaxDaysProtected", MaxDaysProtected);
      XmlHelper.AddElement(writer, "Enabled", Enabled);
    }

    /// <summary>
    /// Each read passes the current value as the default, so a missing element keeps what the
    /// object already holds.
    /// </summary>
    public virtual void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
    {
      // Passes the field rather than the property, so a disabled config still offers its stored
      // path as the default.
      Directory = XmlHelper.LoadElementString(root, "Directory", directory);
      VolumePercentage = XmlHelper.LoadElementInt(root, "VolumePercentage", VolumePercentage);
      ProtectedPercentage = XmlHelper.LoadElementInt(root, "ProtectedPercentage", ProtectedPercentage);
      FileSize = XmlHelper.LoadElementInt(root, "FileSize", FileSize);
      // Clamped to [1, 1000]; for example 0 becomes 1 and 5000 becomes 1000.
      MaxTimeInWriterQueue = Math.Max(1, Math.Min(1000, XmlHelper.LoadElementInt(root, "MaxTimeInWriterQueue", MaxTimeInWriterQueue)));
      MaxDays = XmlHelper.LoadElementInt(root, "MaxDays", MaxDays);
      // The default is MaxDays as just loaded. Example: a file with MaxDays 60 and no
      // MaxDaysProtected gives MaxDaysProtected = 60.
      MaxDaysProtected = XmlHelper.LoadElementInt(root, "MaxDaysProtected", MaxDays);
      Enabled = XmlHelper.LoadElementBool(root, "Enabled", Enabled);
    }

    #region private helpers

    /// <summary>
    /// Shared field comparison for both classes. Directory is compared case-insensitively through
    /// its getter, so two disabled configs match on Directory whatever paths they store.
    /// LegacyProtectedDatabase uses string equality, which is case-sensitive and treats null as
    /// equal to null. OldDirectory, OriginalFileSize and ReadOnly are not compared.
    /// </summary>
    protected bool Compare(CameraStorageConfig newConfig)
    {
      if (Enabled != newConfig.Enabled)
        return false;
      if (!string.Equals(Directory, newConfig.Directory, StringComparison.OrdinalIgnoreCase))
        return false;
      if (VolumePercentage != newConfig.VolumePercentage)
        return false;
      if (ProtectedPercentage != newConfig.ProtectedPercentage)
        return false;
      if (FileSize != newConfig.FileSize)
        return false;
      if (MaxDays != newConfig.MaxDays)
        return false;
      if (MaxDaysProtected != newConfig.MaxDaysProtected)
        return false;
      if (MaxTimeInWriterQueue != newConfig.MaxTimeInWriterQueue)
        return false;
      if (LegacyProtectedDatabase != newConfig.LegacyProtectedDatabase)
        return false;

      return true;
    }
    #endregion

    #endregion
  }

  /// <summary>
  /// Version 2 storage settings, where each share is a StorageData amount and unit instead of a
  /// plain percentage.
  /// </summary>
  public class CameraStorageConfigV4 : CameraStorageConfig
  {
    /// <summary>
    /// Version of this storage block; loading any other value makes the object read-only.
    /// </summary>
    private const int Version = 2;

    #region constructors

    /// <summary>
    /// Both StorageData instances start at 1 Pct through the StorageData default constructor.
    /// </summary>
    public CameraStorageConfigV4()
      : base()
    {
      ReadOnly = false;
      savedConfig = string.Empty;
      VolumeStorageData = new StorageData();
      ProtectedStorageData = new StorageData();
      UseConfigV4 = true;
    }

    /// <summary>
    /// Upgrades a base config and throws when it is null. Enabled is copied before Directory, and
    /// Directory is read through the source getter, so a disabled source leaves an empty path. The
    /// percentages become Pct StorageData, and values outside [0, 100] turn into 1. OldDirectory
    /// and OriginalFileSize are not copied.
    /// </summary>
    public CameraStorageConfigV4(CameraStorageConfig config)
      : base()
    {
      if (config == null)
        throw new Exception("Unreferenced CameraStorageConfig in CameraStorageConfigV4 ctor");
      this.ReadOnly = config.ReadOnly;
      this.savedConfig = config.SavedConfig;
      this.VolumePercentage = config.VolumePercentage;
      this.ProtectedPercentage = config.ProtectedPercentage;
      this.FileSize = config.FileSize;
      this.LegacyProtectedDatabase = config.LegacyProtectedDatabase;
      this.MaxTimeInWriterQueue = config.MaxTimeInWriterQueue;
      this.MaxDays = config.MaxDays;
      this.MaxDaysProtected = config.MaxDaysProtected;
      this.Enabled = config.Enabled;
      this.UseConfigV4 = true;
      this.Directory = config.Directory;
      VolumeStorageData = new StorageData(config.VolumePercentage);
      ProtectedStorageData = new StorageData(config.ProtectedPercentage);
    }
    #endregion

    /// <summary>
    /// The getters and setters below dereference this and ProtectedStorageData without a null
    /// check.
    /// </summary>
    public StorageData VolumeStorageData
    {
      get;
      set;
    }
    public StorageData ProtectedStorageData
    {
      get;
      set;
    }

    /// <summary>
    /// Returns the stored amount and unit as they are, with no conversion.
    /// </summary>
    public override double GetVolume(out StorageDataUnit unit)
    {
      unit = VolumeStorageData.Unit;
      return VolumeStorageData.StorageAmount;
    }
    public override double GetProtected(out StorageDataUnit unit)
    {
      unit = ProtectedStorageData.Unit;
      return ProtectedStorageData.StorageAmount;
    }

    /// <summary>
    /// Pct amounts outside (0, 100] become 1. Other units are stored as given, with no range check;
    /// for example 250 GB stays 250. The inherited VolumePercentage field is not updated.
    /// </summary>
    public override void SetVolume(double amount, StorageDataUnit unit)
    {
      if (unit == StorageDataUnit.Pct)
      {
        if (amount > 0.0 && amount <= 100.0)
          VolumeStorageData.StorageAmount = amount;
        else
          VolumeStorageData.StorageAmount = 1.0;
      }
      else
        VolumeStorageData.StorageAmount = amount;
      VolumeStorageData.Unit = unit;
    }

    /// <summary>
    /// Same rule as SetVolume, except that Pct accepts 0 and falls back to 75.
    /// </summary>
    public override void SetProtected(double amount, StorageDataUnit unit)
    {
      if (unit == StorageDataUnit.Pct)
      {
        if (amount >= 0.0 && amount <= 100.0)
          ProtectedStorageData.StorageAmount = amount;
        else
          ProtectedStorageData.StorageAmount = 75.0;
      }
      else
        ProtectedStorageData.StorageAmount = amount;
      ProtectedStorageData.Unit = unit;
    }

    /// <summary>
    /// Requires the exact V4 type, then checks the shared fields and both StorageData values;
    /// amounts must be exactly equal as doubles.
    /// </summary>
    public override bool IsSame(ICameraStorageConfig other)
    {
      if (other == null || other.GetType() != typeof(CameraStorageConfigV4))
        return false;

      CameraStorageConfigV4 otherV4 = (CameraStorageConfigV4)other;
      if (Compare(otherV4) == false)
        return false;

      if (VolumeStorageData.IsSame(otherV4.VolumeStorageData) == false)
        return false;

      if (ProtectedStorageData.IsSame(otherV4.ProtectedStorageData) == false)
        return false;

      return true;
    }

    public override bool TryGetStorageBytes(bool forVolume, out ulong storagebytes, out int errorcode)
    {
      if(forVolume)
        return VolumeStorageData.TryGetStorageBytes(out storagebytes, out errorcode);

      return ProtectedStorageData.TryGetStorageBytes(out storagebytes, out errorcode);
    }

    #region (de)serialization
    /// <summary>
    /// Order: Version first, then the base elements (which skip the percentages, since UseConfigV4
    /// is true), then Volume and then Protected StorageData.
    /// </summary>
    public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
    {
      if (ReadOnly)
      {
        writer.WriteRaw(this.savedConfig);
        return;
      }

      XmlHelper.AddElement(writer, "Version", Version);
      base.SaveToXml(writer, useAesEncryption);
      WriteStorageData(writer, "Volume", VolumeStorageData, useAesEncryption);
      WriteStorageData(writer, "Protected", ProtectedStorageData, useAesEncryption);
    }

    /// <summary>
    /// A missing Version reads as 1, so older data turns read-only. The base fields and any
    /// StorageData found are still loaded in read-only mode.
    /// </summary>
    public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
    {
      if (bIsReadOnly || XmlHelper.LoadElementInt(root, "Version", 1) != Version)
      {
        ReadOnly = true;
        this.savedConfig = XmlHelper.Serialize(root);
      }
      base.LoadFromXml(root, bIsReadOnly, useAesDecryption);
      bool bVolumeFound = false;
      bool bProtectedFound = false;
      // The scan stops once both kinds are found. If a kind appears more than once before that,
      // the later element overwrites the earlier one.
      foreach (XmlNode node in root.ChildNodes)
      {
        if (node.Name == "StorageData")
        {
          string kind = XmlHelper.LoadAttributeString(node, "Kind", "");
          if (kind == "Volume")
          {
            VolumeStorageData.LoadFromXml(node, ReadOnly, useAesDecryption);
            bVolumeFound = true;

          }
          else if (kind == "Protected")
          {
            ProtectedStorageData.LoadFromXml(node, ReadOnly, useAesDecryption);
            bProtectedFound = true;
          }

          if (bVolumeFound && bProtectedFound)
            break;
        }
      }
      // Missing kinds are rebuilt from the legacy percentage elements. Example: an old block with
      // VolumePercentage 20 and no StorageData gives Volume = 20 Pct.
      if (!bVolumeFound || !bProtectedFound)
      {
        base.LoadFromXml(root, bIsReadOnly, useAesDecryption);
        if (!bVolumeFound)
        {
          VolumeStorageData.Unit = StorageDataUnit.Pct;
          VolumeStorageData.StorageAmount = VolumePercentage;
        }
        if (!bProtectedFound)
        {
          ProtectedStorageData.Unit = StorageDataUnit.Pct;
          ProtectedStorageData.StorageAmount = ProtectedPercentage;
        }
      }
    }

    /// <summary>
    /// Writes &lt;StorageData Kind="..."&gt;; LoadFromXml finds the element again by this Kind
    /// attribute.
    /// </summary>
    private void WriteStorageData(XmlWriter writer, string kind, StorageData data, bool useAesEncryption)
    {
      writer.WriteStartElement("StorageData");
      writer.WriteStartAttribute("Kind");
      writer.WriteValue(kind);
      writer.WriteEndAttribute();
      data.SaveToXml(writer, useAesEncryption);
      writer.WriteEndElement();
    }
    #endregion
  }


  /// <summary>
  /// A storage amount paired with its unit, which can be a percentage or a size.
  /// </summary>
  public class StorageData : ICCConfiguration
  {
    public double StorageAmount { get; set; }
    public StorageDataUnit Unit { get; set; }
    /// <summary>
    /// Used only by the constructor.
    /// </summary>
    private int defaultpct;

    public StorageData()
      : this(1)
    {}

    /// <summary>
    /// Percentages outside [0, 100] become 1; for example 150 gives 1, while 0 is kept.
    /// </summary>
    public StorageData(int pct)
    {
      Unit = StorageDataUnit.Pct;
      defaultpct = (pct >= 0 && pct <= 100) ? pct : 1;
      StorageAmount = defaultpct;
    }

    #region (De)serializing

    /// <summary>
    /// The unit is written as its integer value.
    /// </summary>
    public void SaveToXml(XmlWriter writer, bool useAesEncryption)
    {
      XmlHelper.AddElement(writer, "StorageAmount", StorageAmount);
      XmlHelper.AddElement(writer, "Unit", (int)Unit);
    }

    /// <summary>
    /// A missing amount reads as 0.0. A unit integer not defined in the enum falls back to Pct.
    /// </summary>
    public void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
    {
      StorageAmount = XmlHelper.LoadElementDouble(root, "StorageAmount", 0.0);
      int unit = XmlHelper.LoadElementInt(root, "Unit", 0);
      if (Enum.IsDefined(typeof(StorageDataUnit), unit))
        Unit = (StorageDataUnit)unit;
      else
        Unit = StorageDataUnit.Pct;
    }

    /// <summary>
    /// Amounts are compared with exact double equality.
    /// </summary>
    public bool IsSame(StorageData other)
    {
      if (other == null)
        return false;
      if (StorageAmount != other.StorageAmount)
        return false;
      if (Unit != other.Unit)
        return false;

      return true;
    }

    /// <summary>
    /// Gets the number of bytes to use specified by this object.
    /// </summary>
    /// <param name="storagebytes">Number of bytes to use</param>
    /// <param name="errorcode">The error code one of StorageErrorCodes</param>
    /// <returns>True when successful</returns>
    public bool TryGetStorageBytes(out ulong storagebytes, out int errorcode)
    {
      // A percentage has no fixed byte count here, so the caller gets UsePercentage.
      if (Unit == StorageDataUnit.Pct)
      {
        storagebytes = 0;
        errorcode = StorageErrorCodes.UsePercentage;
        return false;
      }

      // Any unit other than MB or GB leaves the multiplier at 0, which selects UnknownUnit.
      ulong multiplier = 0;
      if (Unit == StorageDataUnit.MB)
        multiplier = 1024 * 1024;
      else if (Unit == StorageDataUnit.GB)
        multiplier = 1024 * 1024 * 1024;

      if (multiplier == 0)
      {
        storagebytes = 0;
        errorcode = StorageErrorCodes.UnknownUnit;
        return false;
      }

      errorcode = StorageErrorCodes.None;
      // Fractions of a byte are truncated. Examples: 1.5 GB gives 1610612736; 2.3 MB gives
      // 2411724.8, truncated to 2411724.
      storagebytes = (ulong)(StorageAmount * multiplier);
      return true;
    }
    #endregion
  }
}
