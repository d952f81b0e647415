/*
 * A sequential 16-byte struct; its Destroy method passes a pointer to the struct to Module1.hxd.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.Filters.mp4
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct NativeHandle
	{
		[SpecialName]
		public static unsafe void Destroy(NativeHandle* handle)
		{
			Module1.hxd(handle);
		}
		
		
		private long storage;
	}
}
