using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;

namespace ModuleRuntime;

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	/// <summary>
	/// Placeholders are 0 for the type, 1 for the message, 2 for the primary exception and 3 for
	/// the nested exception.
	/// </summary>
	private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

	protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// Restores the nested exception that GetObjectData stored under the same key. The two key
		// names must stay the same.
		NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		GC.KeepAlive(this);
	}

	public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
		: base(message, innerException)
	{
		NestedException = nestedException;
	}

	public System.Exception NestedException
	{
		get
		{
			return this.nestedException;
		}
		set
		{
			this.nestedException = value;
		}
	}

	/// <summary>
	/// Lists the primary (inner) and nested exceptions in separate blocks. A null part becomes an
	/// empty string, so formatting never fails on a missing exception.
	/// </summary>
	public override string ToString()
	{
		string text;
		if (InnerException != null)
		{
			text = InnerException.ToString();
		}
		else
		{
			text = string.Empty;
		}
		string text2;
		if (NestedException != null)
		{
			text2 = NestedException.ToString();
		}
		else
		{
			text2 = string.Empty;
		}
		object[] array = new object[4];
		Type type = GetType();
		array[0] = type;
		string message;
		if (Message != null)
		{
			message = Message;
		}
		else
		{
			message = string.Empty;
		}
		array[1] = message;
		string text3;
		if (text != null)
		{
			text3 = text;
		}
		else
		{
			text3 = string.Empty;
		}
		array[2] = text3;
		string text4;
		if (text2 != null)
		{
			text4 = text2;
		}
		else
		{
			text4 = string.Empty;
		}
		array[3] = text4;
		string text5 = string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", array);
		GC.KeepAlive(this);
		return text5;
	}

	/// <summary>
	/// Adds the nested exception to the base serialized data. Without it, a round trip would lose
	/// the nested exception.
	/// </summary>
	[SecurityCritical]
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		System.Exception value = NestedException;
		info.AddValue("NestedException", value, typeof(System.Exception));
		GC.KeepAlive(this);
	}

	private System.Exception nestedException;
}
