/*
 * Supplies a System.Text.Json type-info modifier that stops properties from being written when
 * their value matches a declared default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization.Metadata;

namespace qualelia.Support.Utilities
{
    static class JsonModifier
    {
        // This modifier enables us to mimic the .NET 4.x serialisation behaviour with System.Text.Json:
        // values that equal the property's default value are omitted.
        //
        // For that, we need to mark the properties of certain types/classes with a specific attribute,
        // called "{Property}SpecifiedAttribute". That attribute is statically defined and helps us access the default value.
        //
        // Example:
        //   [DebuggerStepThrough]
        //   public partial class MimBoolSpecifiedAttribute : DefaultValueAttribute
        //   {
        //       public MimBoolSpecifiedAttribute() : base(false) { }
        //   }
        //
        // On construction of the JsonSerializerOption instance, the modifier is added to the ModifyTypeInfo property.
        // This modifier is now invoked for every type within the serialisation/deserialisation/etc. tree.
        //
        // Two things are checked to see if a property can be ignored:
        // 1. The property needs to be marked with a DefaultValueAttribute (e.g. the respective XXX-SpecifiedAttribute).
        //    This can easily be achived via e.g. the Visual Studio codegen plugin.
        // 2. The value of the property must equal one of the default values.

        internal static void ExcludeDefaultValues(JsonTypeInfo jsonTypeInfo)
        {
            // Only object contracts have properties to filter, so collections, dictionaries and
            // primitive values pass through untouched.
            if (jsonTypeInfo.Kind != JsonTypeInfoKind.Object || jsonTypeInfo.Properties == null)
                return;
            foreach (var property in jsonTypeInfo.Properties)
            {
                // Reads only attributes declared on the member itself, not inherited ones.
                var attributes = property.AttributeProvider.GetCustomAttributes(false);
                if (attributes == null)
                    break;

                // A new list for each property; the lambda below captures it, so each property
                // keeps its own defaults.
                List<object> defaultValues = new List<object>();

                foreach (var attribute in attributes)
                {
                    if (attribute is DefaultValueAttribute attribute1)
                    {
                        defaultValues.Add(attribute1.Value);
                    }
                }

                // Properties without any DefaultValueAttribute keep their existing
                // ShouldSerialize.
                if (defaultValues.Count > 0)
                {
                    // Contains compares the boxed values with Equals: a bool with default false is
                    // skipped when false and written when true. The types must match, so an int
                    // default does not match a long value of 0, and a null default matches a null
                    // value.
                    property.ShouldSerialize = (_, value) =>
                    {
                        return !defaultValues.Contains(value);
                    };
                }
            }
        }
    }
}
