/*
 * Holds a list of XML-serializable items and writes or reads them as sibling child elements inside
 * an element the caller has already opened or located. Saving asks each item for its own element
 * name. Loading rebuilds the list from the children whose name matches the one a fresh T reports.
 */
using System.Collections.Generic;
using System.Xml;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// A list whose items are written one element each (named by the item's XmlNodeName) into the
    /// element the caller opened; no wrapper element of its own.
    /// </summary>
    public class SerializableCollection<T> : List<T>, IXmlSerializable where T : IXmlSerializable, new()
    {
        private readonly string collectionXmlName;

        public SerializableCollection(string collectionXmlName)
        {
            this.collectionXmlName = collectionXmlName;
        }

        public SerializableCollection(string collectionXmlName, List<T> collection) : this(collectionXmlName)
        {
            if (collection != null)
                AddRange(collection);
        }

        public string XmlNodeName => collectionXmlName;

        public virtual void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            foreach (T item in this)
            {
                writer.WriteStartElement(item.XmlNodeName);
                item.SaveToXml(writer, useAesEncryption);
                writer.WriteEndElement();
            }
        }

        public virtual void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            // Loading replaces the contents rather than appending to them.
            Clear();
            // The expected child name comes from a new, empty T, so T's XmlNodeName must not
            // depend on loaded state; an item saved under a different name is skipped on load.
            string itemName = new T().XmlNodeName;
            foreach (XmlNode child in node.ChildNodes)
            {
                // Text, comments and elements with other names are passed over instead of failing
                // the load.
                if (child.NodeType != XmlNodeType.Element || child.Name != itemName)
                    continue;
                T item = new T();
                item.LoadFromXml(child, isReadOnly, useAesDecryption);
                Add(item);
            }
        }
    }
}
