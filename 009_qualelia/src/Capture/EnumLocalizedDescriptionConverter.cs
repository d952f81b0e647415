using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace qualelia.Capture
{

	/// <summary>
	/// Converter for enum types. Uses the Description attribute to look up a resource.
	/// </summary>
	public class EnumLocalizedDescriptionConverter : EnumConverter
	{
		public EnumLocalizedDescriptionConverter(Type type)
			: base(type)
		{ }

		/// <summary>
		/// Converts an enum to a string.
		/// </summary>
		public static string EnumToString(Enum enumValue)
		{
			// Goes through TypeDescriptor, so the converter attached to the enum type decides the
			// text, not necessarily this class.
			return (string)TypeDescriptor.GetConverter(enumValue).
			  ConvertTo(enumValue, typeof(string));
		}

		/// <summary>
		/// Tests whether this converter can convert an object of the given type to the type of this converter.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Strings are always accepted; other source types defer to the converter registered
			// for Enum.
			return sourceType == typeof(string) ||
			  TypeDescriptor.GetConverter(typeof(Enum)).CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Converts the given value to the type of this converter. 
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// A string is matched against localized descriptions and field names; an enum value is
			// turned into its localized text.
			if (value is string)
				return GetEnumValue(EnumType, (string)value);
			else if (value is Enum)
				return GetEnumDescription((Enum)value);
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is Enum &&
				destinationType == typeof(string))
				return GetEnumDescription((Enum)value);
			else if (value is string &&
				destinationType == typeof(string))
				return GetEnumDescription(EnumType, (string)value);
			else
				return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Returns the description of the enum
		/// </summary>
		public static string GetEnumDescription(Enum value)
		{
			Type type = value.GetType();
			// GetField returns null for a value with no named field, such as a combination of
			// flags, and then this line throws.
			DescriptionAttribute[] eds = (DescriptionAttribute[])type.
			  GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			ResourceManager manager;
			// The first lookup for an enum type scans its assembly once and caches the manager;
			// later calls reuse it.
			if (!resManagers.TryGetValue(type,out manager))
			{
				manager = AddManager(type);
				if (manager == null)
					return value.ToString();
			}
			// Without a Description attribute the field name is shown; with one, the attribute
			// text is a resource key, not display text.
			if (eds.Length == 0)
				return value.ToString();
			// GetString uses the current UI culture and returns null if the key is missing from
			// the resources.
			return manager.GetString((eds[0]).Description);
		}

		/// <summary>
		/// Returns the description of an enum
		/// </summary>
		public static string GetEnumDescription(Type value, string name)
		{
			DescriptionAttribute[] eds = (DescriptionAttribute[])value.
				GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
			ResourceManager manager;
			if (!resManagers.TryGetValue(value, out manager))
			{
				manager = AddManager(value);
				if (manager == null)
					return name;
			}
			if (eds.Length == 0)
				return name;
			return manager.GetString((eds[0]).Description);
		}

		/// <summary>
		/// Returns the value of an enum based on its description.
		/// </summary>
		public static object GetEnumValue(Type value, string description)
		{
			Type type = value;
			ResourceManager manager;
			if (!resManagers.TryGetValue(type, out manager))
			{
				manager = AddManager(type);
				// With no resource manager only the raw field names are compared.
			}
			foreach (FieldInfo fi in value.GetFields())
			{
				DescriptionAttribute[] eds = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
				// Localized text is compared first, then the raw field name, so both forms parse
				// back to the same value.
				if (eds.Length > 0 && manager != null && manager.GetString(eds[0].Description) == description)
					return fi.GetValue(fi.Name);

				if (fi.Name == description)
					return fi.GetValue(fi.Name);
			}

			// An unmatched text comes back unchanged as a string, not as an enum value.
			return description;
		}

		private static ResourceManager AddManager(Type enumType)
		{
			ResourceManager manager;
			string[] N = enumType.Assembly.GetManifestResourceNames();
			foreach (string name in N)
			{
				// Only the first manifest resource containing this suffix is used, so an assembly
				// with several resource files picks one of them.
				int ind = name.IndexOf(".Properties.Resources.resources");
				if (ind != -1)
				{
					// Adding 21 keeps ".Properties.Resources" and drops ".resources", giving the
					// base name ResourceManager expects.
					manager = new ResourceManager(name.Substring(0, ind + 21), enumType.Assembly);
					// Dictionary.Add throws if two threads add the same type concurrently, because
					// the cache has no lock.
					resManagers.Add(enumType, manager);
					return manager;
				}
			}
			return null;
		}

		private static readonly Dictionary<Type, ResourceManager> resManagers = new Dictionary<Type, ResourceManager>();
	}
}
