using System;
using System.Xml;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// This class holds all the (network) camera params for an alternative Live Source
    /// A main camera can have multiple such sources
    /// </summary>
    public class AlternativeLiveSourceConfig : ICCConfiguration
    {
        public bool ReadOnly { get; private set; }
        private string savedConfig;

        private readonly IAlternativeLiveSourceConfig _source;

        /// <summary>
        /// Gets the camsource.
        /// </summary>
        /// <value>The camsource. null if a source has not been selected yet</value>
        public CameraSourceConfig CamSource
        {
            get { return _source as CameraSourceConfig; }
        }
        public int Id { get; set; }
        public int PortNr { get; set; }

        /// <summary>
        /// Any stored version other than 1 makes LoadFromXml switch to read-only and write back the
        /// stored XML unchanged.
        /// </summary>
        private const int Version = 1; // 1: Id added

        public AlternativeLiveSourceConfig(CameraType camtype) : this(camtype, null)
        {
            // Runs after the chained constructor; with no parent source nothing is copied, so only
            // the flag is set here.
            _source?.SetAlternativeFlag();
        }

        public AlternativeLiveSourceConfig(CameraType camtype, CameraSourceConfig parentsource)
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            Id = 0;
            // Only Axis and Onvif/OnvifMedia2 get a source; for any other type _source stays null
            // and CamSource, GetFormat and the copy step yield nothing.
            switch (camtype)
            {
                case CameraType.Axis:
                    _source = new AxisSourceConfig();
                    break;
                    case CameraType.RTSPCam:
                    case CameraType.OnvifCam:
                    _source = new OnvifSourceConfig();
                    break;
                default:
                    _source = null;
                    break;
            }

            // Parameters are copied only when the parent has the same concrete source type.
            if (_source != null && parentsource != null && _source.GetType() == parentsource.GetType())
            {
                //copy params from parentsource
                //a param may no longer exist, ParentSource is (only) used for param overview

                //remark that we cannot simply clone, since we need to make sure the source "knows" its part of a Live Source, hence the flag
                //and after the clone and remove this flag, the object could not be used anymore

                var xmldoc = new XmlDocument();
                var settings = new XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.Unicode;
                var sb = new System.Text.StringBuilder();
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(sb, settings))
                {
                    // A read-only parent writes its saved raw XML, which already holds its own
                    // root, so no extra "Source" wrapper is added.
                    if (!parentsource.ReadOnly)
                        writer.WriteStartElement("Source");

                    parentsource.SaveToXml(writer, false);
                
                    if (!parentsource.ReadOnly)
                        writer.WriteEndElement();
                }
                xmldoc.LoadXml(sb.ToString());
                // Takes the first "Source" element anywhere in the document; if none exists the
                // new source keeps its defaults.
                var node = xmldoc.GetElementsByTagName("Source")[0];
                if (node != null)
                {
                    // The flag is removed for the load and set again afterwards so the copy loads
                    // as a normal source but ends marked as alternative.
                    _source.RemoveAlternativeFlag();
                    _source.LoadFromXml(node, ReadOnly, false);
                    _source.SetAlternativeFlag();
                }
            }
        }


        public void EnableEditing()
        {
            ReadOnly = false;
            if (_source != null)
                _source.EnableEditing();
        }

        public void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            // A read-only config writes back the exact XML it was loaded from, so edits made since
            // loading are not saved.
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            writer.WriteStartElement("AlternativeLiveSource");
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Version", Version);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "Id", Id);
            qualelia.CaptureCAM.Utility.XmlHelper.AddElement(writer, "PortNr", PortNr);
            //save source info
            if (_source != null)
            {
                writer.WriteStartElement("SourceInfo");
                _source.SaveToXml(writer, useAesEncryption);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }


        public void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // Read-only is only ever set here and only cleared by EnableEditing; later loads never
            // reset it.
            if (bIsReadOnly || qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "Version", 1) != 1)
            {
                ReadOnly = true;
                savedConfig = qualelia.CaptureCAM.Utility.XmlHelper.Serialize(root);
            }

            // Fields are still read in read-only mode so the object shows the stored values even
            // though saving writes the raw copy.
            Id = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "Id");
            PortNr = qualelia.CaptureCAM.Utility.XmlHelper.LoadElementInt(root, "PortNr");
            XmlNode sourceInfoNode = root["SourceInfo"];
            if (sourceInfoNode != null)
            {
                if (_source != null)
                {
                    // Set before loading so the source treats the incoming data as an alternative
                    // live source.
                    _source.SetAlternativeFlag();
                    _source.LoadFromXml(sourceInfoNode, ReadOnly, useAesDecryption);
                }
            }
        }

        public bool IsSame(AlternativeLiveSourceConfig other)
        {
            if (other == null)
                return false;

            if (Id != other.Id)
                return false;

            if (PortNr != other.PortNr)
                return false;

            //check camSource
            CameraSourceConfig otherSource = other.CamSource;
            // Two configs without a source are equal once Id and PortNr match.
            if(_source == null && otherSource == null)
                return true;

            if(_source == null || otherSource == null)
                return false;

            return _source.IsSame(otherSource);
        }

        /// <summary>
        /// Gets the format.
        /// </summary>
        /// <returns>NULL if no source was selected</returns>
        public VideoFormat GetFormat()
        {
            // Copies the current source dimensions and frame duration into a new object each call.
            var source = CamSource;
            if (source == null) return null;
            return new VideoFormat
            {
                Width = source.Width,
                Height = source.Height,
                FrameDuration = source.FrameDuration
            };
        }
    }
}
