/*
 * Describes a named enumeration type for MIB generation, holding its underlying value type, a
 * description and a map from integer values to value names. The constructor checks the type name
 * against the upper camel rule and every value name against the lower camel rule of
 * QualeliaSnmpMibGenerator, throwing FormatException at the first bad name. CheckValue and
 * GetValueName then look integers up in that map.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace renviMex
{
	internal class QualeliaSnmpEnumDataTypeEntry
	{
		public string Name { get; }

		public QualeliaSnmpValueType ValueType { get; }

		public string Description { get; }

		/// <summary>
		/// For a Name of Color this yields QualeliaEnumColor.
		/// </summary>
		[SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "Part of API.")]
		public string Fullname => $"QualeliaEnum{Name}";

		// int to shorten the mib, as size short could not be evaluated unequivocal. 
		public Dictionary<int, string> Values { get; } = new Dictionary<int, string>();

		public QualeliaSnmpEnumDataTypeEntry(string name, QualeliaSnmpValueType valueType, string description, Dictionary<int, string> values)
		{
			if (!QualeliaSnmpMibGenerator.IsAlphadigitalUpperCamelName(name)) throw new FormatException("Wrong enum type name '" + name + "'. It should consist only of english letters, digits, underscores and start with an uppercase letter.");
			Name = name;
			ValueType = valueType;
			Description = description;

			foreach (var value in values)
			{
				if (!QualeliaSnmpMibGenerator.IsAlphadigitalLowerCamelName(value.Value)) throw new FormatException("Wrong value name '" + value.Value + "'. It should consist only of english letters, digits, underscores and start with a lowercase letter.");
				Values.Add(value.Key, value.Value);
			}
		}

		public bool CheckValue(int value)
		{
			return Values.ContainsKey(value);
		}

		public string GetValueName(int value)
		{
			string name;
			// An undefined value yields null instead of throwing.
			return !Values.TryGetValue(value, out name) ? null : name;
		}
	}
}
