/*
 * Defines the abstract settings shared by camera sources: frame size, frame duration, GOP length
 * and PTZ flags, with XML save and load of those values and a comparison hook. Subclasses extend
 * SaveToXml and LoadFromXml with their own elements and override SettingsContentChanged, which
 * IsSame calls before comparing the shared fields. ReadOnly and savedConfig let a subclass keep
 * XML it cannot interpret and write it back unchanged.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public abstract class CameraSourceConfig : ServerFeatureConfig
    {
        /// <summary>
        /// Serialized XML kept when a subclass loads a config read-only; it starts empty.
        /// </summary>
        protected string savedConfig;
        public string XmlNodeName
        {
            get
            {
                return "Source";
            }

        }

        public bool ReadOnly
        {
            get;
            set;
        }

        public bool EnablePDAControlPTZ;
        public bool DisablePTZ;
        public bool SupportedPTZ;

        /// <summary>
        /// PTZ starts disabled and unsupported until loaded or set.
        /// </summary>
        protected CameraSourceConfig()
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            DisablePTZ = true;
            SupportedPTZ = false;
        }

        protected CameraSourceConfig(CameraSourceConfig source)
        {
            Width = source.Width;
            Height = source.Height;
            FrameDuration = source.FrameDuration;
            GopSize = source.GopSize;
            EnablePDAControlPTZ = source.EnablePDAControlPTZ;
            DisablePTZ = source.DisablePTZ;
            SupportedPTZ = source.SupportedPTZ;
        }


        [DataMember]
        public virtual int Width
        {
            get;
            set;
        }

        [DataMember]
        public virtual int Height
        {
            get;
            set;
        }

        /// <summary>
        /// The GigE subclass keeps this at 10000000 / FrameRate, so 25 fps is 400000.
        /// </summary>
        [DataMember]
        public virtual long FrameDuration
        {
            get;
            set;
        }

        [DataMember]
        //frames between keyframes
        public virtual int GopSize
        {
            get;
            set;
        }


        public virtual void EnableEditing()
        {
            ReadOnly = false;
        }

        public override void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            Utility.XmlHelper.AddElement(writer, "Width", Width);
            Utility.XmlHelper.AddElement(writer, "Height", Height);
            Utility.XmlHelper.AddElement(writer, "FrameDuration", FrameDuration);
            Utility.XmlHelper.AddElement(writer, "GopSize", GopSize);
            Utility.XmlHelper.AddElement(writer, "DisablePTZ", DisablePTZ);
            Utility.XmlHelper.AddElement(writer, "EnablePDAControlPTZ", EnablePDAControlPTZ);
            Utility.XmlHelper.AddElement(writer, "SupportedPTZ", SupportedPTZ);
        }

        /// <summary>
        /// Size, duration and GOP fall back to their current values when missing. The PTZ flags
        /// instead fall back to fixed defaults (disabled, no PDA control, unsupported), so a
        /// missing element resets them.
        /// </summary>
        public override void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            Width = Utility.XmlHelper.LoadElementInt(root, "Width", Width);
            Height = Utility.XmlHelper.LoadElementInt(root, "Height", Height);
            FrameDuration = Utility.XmlHelper.LoadElementInt64(root, "FrameDuration", FrameDuration);
            GopSize = Utility.XmlHelper.LoadElementInt(root, "GopSize", GopSize);
            DisablePTZ = Utility.XmlHelper.LoadElementBool(root, "DisablePTZ", true);
            EnablePDAControlPTZ = Utility.XmlHelper.LoadElementBool(root, "EnablePDAControlPTZ", false);
            SupportedPTZ = Utility.XmlHelper.LoadElementBool(root, "SupportedPTZ", false);
        }

        public virtual void Import(System.Xml.XmlNode camNode)
        {
        }

        /// <summary>
        /// The base returns false, so IsSame compares only the shared fields unless a subclass
        /// overrides this.
        /// </summary>
        public virtual bool SettingsContentChanged(CameraSourceConfig newConfig)
        {
            return false;
        }

        /// <summary>
        /// The content check runs first; frame duration and GOP size are not compared here.
        /// </summary>
        public virtual bool IsSame(CameraSourceConfig newConfig) 
        {
            if (SettingsContentChanged(newConfig)) return false;
            if (Width != newConfig.Width) return false;
            if (Height != newConfig.Height) return false;
            if (EnablePDAControlPTZ != newConfig.EnablePDAControlPTZ) return false;
            if (DisablePTZ != newConfig.DisablePTZ) return false;
            if (SupportedPTZ != newConfig.SupportedPTZ) return false;           
            return true;
        }

        /// <summary>
        /// Defaults to 0; the GigE subclass returns a FourCC chosen from its encoder codec.
        /// </summary>
        public virtual uint GetColorFormat()
        {
            return 0;
        }
    }
}
