/*
 * Serializable exception with no message or data of its own; both constructors only pass through
 * to System.Exception defaults or to serialized state.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;

namespace ModuleRuntime;

[Serializable]
internal class OpenMPWithMultipleAppdomainsException : System.Exception
{
	protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public OpenMPWithMultipleAppdomainsException()
	{
	}
}
