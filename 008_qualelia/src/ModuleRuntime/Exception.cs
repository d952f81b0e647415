/*
 * Serializable exception type in the ModuleRuntime namespace that shadows System.Exception; its
 * three constructors only forward message, inner exception or serialization data to the base
 * class.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;

namespace ModuleRuntime;

[Serializable]
internal class Exception : System.Exception
{
	protected Exception(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public Exception(string message, System.Exception innerException)
		: base(message, innerException)
	{
	}

	public Exception(string message)
		: base(message)
	{
	}
}
