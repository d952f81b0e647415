using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// One ServerDebugSettings property as shown in the UI; travels over WCF, so the type is kept
    /// by name.
    /// </summary>
    [DataContract]
    public class DebugSetting
    {
        public DebugSetting(Type propType, string name, string niceName, string toolTipText, Dictionary<string, string> enumValues, object value)
        {
            TypeName = propType.FullName;
            Name = name;
            NiceName = niceName;
            ToolTip = toolTipText;
            EnumValues = enumValues;
            Value = value;
        }

        [DataMember] public string TypeName { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string NiceName { get; set; }
        [DataMember] public string ToolTip { get; set; }
        /// <summary>Enum name to localized text; empty for non-enums.</summary>
        [DataMember] public Dictionary<string, string> EnumValues { get; set; }
        /// <summary>bool, int, or the enum value's name.</summary>
        [DataMember] public object Value { get; set; }
    }
}
