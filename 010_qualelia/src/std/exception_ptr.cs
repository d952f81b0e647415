/*
 * A sequential 16-byte struct in namespace std; Destroy passes its pointer, cast to void*, to
 * Module1.__ExceptionPtrDestroy.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct exception_ptr
	{
		[SpecialName]
		public static unsafe void Destroy(exception_ptr* exceptionPtr)
		{
			Module1.__ExceptionPtrDestroy((void*)exceptionPtr);
		}
		

		private long storage;
	}
}
