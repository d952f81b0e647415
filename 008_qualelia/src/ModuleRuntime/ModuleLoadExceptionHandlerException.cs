/*
 * Carries two failures at once: the primary one as InnerException and a later nested one in its
 * own property. ToString prints both in a single block with start and end markers around each, and
 * serialization writes and reads the nested exception under the key NestedException so it survives
 * a round trip alongside the base data.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;

namespace ModuleRuntime;

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

	protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// Reads back the value that GetObjectData writes under the same key, so both key strings
		// have to stay identical.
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
	/// Fills the four format slots with type, message, primary text and nested text, substituting
	/// an empty string for any missing part so every slot still gets text.
	/// </summary>
	public override string ToString()
	{
		string innerText;
		if (InnerException != null)
		{
			innerText = InnerException.ToString();
		}
		else
		{
			innerText = string.Empty;
		}
		string nestedText;
		if (NestedException != null)
		{
			nestedText = NestedException.ToString();
		}
		else
		{
			nestedText = string.Empty;
		}
		object[] args = new object[4];
		Type type = GetType();
		args[0] = type;
		string message;
		if (Message != null)
		{
			message = Message;
		}
		else
		{
			message = string.Empty;
		}
		args[1] = message;
		string innerPart;
		if (innerText != null)
		{
			innerPart = innerText;
		}
		else
		{
			innerPart = string.Empty;
		}
		args[2] = innerPart;
		string nestedPart;
		if (nestedText != null)
		{
			nestedPart = nestedText;
		}
		else
		{
			nestedPart = string.Empty;
		}
		args[3] = nestedPart;
		string result = string.Format(formatString, args);
		GC.KeepAlive(this);
		return result;
	}

	[SecurityCritical]
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// Base data goes in first and the nested exception is added after it, matching what the
		// serialization constructor reads.
		base.GetObjectData(info, context);
		System.Exception value = NestedException;
		info.AddValue("NestedException", value, typeof(System.Exception));
		GC.KeepAlive(this);
	}

	private System.Exception nestedException;
}
