using System;
using System.Runtime.CompilerServices;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Marks a field or property that XmlHelper.SaveMembersWithAttribute/LoadMembersWithAttribute
    /// write and read, in OrderNr order, as an element called Name (the member's name by default).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class XmlSerialized : Attribute
    {
        public XmlSerialized(int orderNr, [CallerMemberName] string name = null, string defaultValue = null)
        {
            OrderNr = orderNr;
            Name = name;
            DefaultValue = defaultValue;
        }

        public int OrderNr { get; }
        public string Name { get; }
        /// <summary>Text used when the stored text does not parse.</summary>
        public string DefaultValue { get; }
    }

    internal sealed class MemberInfoPair<TMember, TAttribute>
    {
        public MemberInfoPair(TMember member, TAttribute attribute)
        {
            Member = member;
            Attribute = attribute;
        }

        public TMember Member { get; }
        public TAttribute Attribute { get; }
    }
}
