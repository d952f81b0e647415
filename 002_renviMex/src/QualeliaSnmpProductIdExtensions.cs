/*
 * Resolves a display name for QualeliaSnmpProductId values: an attached DisplayNameAttribute takes
 * precedence, otherwise the enum member name is used with its first letter lowercased.
 */
using System;
using System.Linq;

namespace renviMex
{
	internal class DisplayNameAttribute : Attribute
	{
		public DisplayNameAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	internal static class QualeliaSnmpProductIdExtensions
	{
		internal static string DisplayName(this QualeliaSnmpProductId productId)
		{
			var productIdAttribute = productId.GetAttribute<DisplayNameAttribute>();
			if (productIdAttribute != null)
				return productIdAttribute.Name;

			var productIdString = productId.ToString();
			// A member named ProductX, for example, becomes productX.
			return char.ToLowerInvariant(productIdString[0]) + productIdString.Substring(1);
		}

		internal static TAttribute GetAttribute<TAttribute>(this Enum value)
		where TAttribute : Attribute
		{
			var type = value.GetType();
			var name = Enum.GetName(type, value);
			// SingleOrDefault gives null when the attribute is absent and throws when it appears
			// more than once.
			return type.GetField(name)
			.GetCustomAttributes(false)
			.OfType<TAttribute>()
			.SingleOrDefault();
		}
	}

}
