using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace qualelia.Capture
{
	/// <summary>
	/// Converter for enum types. Uses the Description attribute to look up a resource.
	/// </summary>
	public class EnumDescriptionConverter : EnumConverter
	{
		public EnumDescriptionConverter(Type type)
			: base(type)
		{ }

		/// <summary>
		/// Converts an enum to a string.
		/// </summary>
		public static string EnumToString(Enum enumValue)
		{
			return (string)TypeDescriptor.GetConverter(enumValue).
			  ConvertTo(enumValue, typeof(string));
		}

		/// <summary>
		/// Tests whether this converter can convert an object of the given type to the type of this converter.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) ||
			  TypeDescriptor.GetConverter(typeof(Enum)).CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Converts the given value to the type of this converter. 
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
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
			// Same lookup as the localized converter, but the Description text is returned as it
			// is, without a resource lookup.
			DescriptionAttribute[] eds = (DescriptionAttribute[])value.GetType().
				GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (eds.Length == 0)
				return value.ToString();
			return (eds[0]).Description;
		}

		/// <summary>
		/// Returns the description of an enum
		/// </summary>
		public static string GetEnumDescription(Type value, string name)
		{
			DescriptionAttribute[] eds = (DescriptionAttribute[])value.
				GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (eds.Length == 0)
				return name;
			return (eds[0]).Description;
		}

		/// <summary>
		/// Returns the value of an enum based on its description.
		/// </summary>
		public static object GetEnumValue(Type value, string description)
		{
			foreach (FieldInfo fi in value.GetFields())
			{
				DescriptionAttribute[] eds = (DescriptionAttribute[])fi.
				  GetCustomAttributes(typeof(DescriptionAttribute), false);
				// An exact match on the description text, or failing that the field name, gives
				// the enum value.
				if (eds.Length > 0 && eds[0].Description == description)
					return fi.GetValue(fi.Name);

				if (fi.Name == description)
					return fi.GetValue(fi.Name);
			}

			// With no match the input string itself is returned, so the result is not always of
			// the enum type.
			return description;
		}
	}
}
