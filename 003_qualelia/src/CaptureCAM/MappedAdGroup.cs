/*
 * Describes a group that can be serialized; the SID travels as its string form strSID, and the SID
 * property parses that string on demand and caches the result.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class MappedAdGroup
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        private string strSID;

        private SecurityIdentifier sid;

        /// <summary>
        /// SID of this group either from AD or a local group.
        /// </summary>
        public SecurityIdentifier SID
        {
            get
            {
                if (sid != null)
                {
                    return sid;
                }

                if (String.IsNullOrWhiteSpace(strSID))
                {
                    return null;
                }

                // If strSID cannot be parsed, sid stays null and the getter returns null, so the
                // parse is tried again on the next access.
                try
                {
                    // convert from string
                    sid = new SecurityIdentifier(strSID);
                }
                catch (Exception)
                {
                }
                return sid;
            }
            set
            {
                sid = value;
                // Setting null stores an empty string, so a later get after deserialization also
                // returns null.
                strSID = sid != null ? sid.Value : string.Empty;
            }
        }

        [DataMember]
        public string Domain { get; set; }
    }
}
