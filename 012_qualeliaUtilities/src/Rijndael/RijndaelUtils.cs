/*
 * Copies raw bytes between pinned managed arrays and unmanaged pointers. Both Memcpy overloads
 * lead into Memmove. Memmove copies short ranges that do not overlap inline, using fixed-width
 * block moves, and passes every other case to Buffer.MemoryCopy, which handles overlap.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace qualelia.Utilities.Rijndael
{
    partial class RijndaelUtils
    {
		
		#region unsafe byte array methods

		/// <summary>
		/// Copies from a managed byte array to an unmanaged memory location
		/// via an intermediate pointer.
		/// </summary>
		/// <param name="pDest">Destination unmanaged memory location</param>
		/// <param name="destIndex">Destination pointer index</param>
		/// <param name="src">Source byte[]</param>
		/// <param name="srcIndex">Source index</param>
		/// <param name="len">Bytes to copy</param>
		internal static unsafe void Memcpy(byte* pDest, int destIndex, byte[] src, int srcIndex, int len)
		{
			// Returning before the fixed statement avoids pinning the array when there is nothing
			// to copy.
			if (len == 0)
				return;

			// Pinning stops the garbage collector from moving src while its address is in use.
			fixed (byte* pSrc = src)
				Memcpy(pDest + destIndex, (pSrc + srcIndex), len);
		}

		/// <summary>
		/// Copies from an unmanaged memory location to another,
		/// via intermediate pointer.
		/// </summary>
		/// <param name="dest">Destination memory location.</param>
		/// <param name="src">Source memory location.</param>
		/// <param name="len">Bytes to copy.</param>
		internal static unsafe void Memcpy(byte* dest, byte* src, int len)
		{
			Memmove(dest, src, (uint)len);
		}

		/// <summary>
		/// Copies bytes from one address to another
		/// </summary>
		/// <param name="src">Source buffer</param>
		/// <param name="dest">Destination buffer</param>
		/// <param name="len">Bytes to copy</param>
		internal static unsafe void Memmove(byte* dest, byte* src, ulong len)
		{
			// Unsigned subtraction wraps around, so both differences are at least len only when
			// the two ranges do not overlap.
			if ((ulong)dest - (ulong)src >= len && (ulong)src - (ulong)dest >= len)
			{
				byte* destEnd = dest + len;
				byte* srcEnd = src + len;
				if (len <= 16UL)
				{
					// For lengths of 8 to 16 bytes, two 8-byte moves, one from each end, overlap
					// in the middle; for len 11 they cover bytes 0–7 and 3–10.
					if ((len & 24UL) != 0UL)
					{
						*(long*)dest = *(long*)src;
						*(long*)(destEnd - 8) = *(long*)(srcEnd - 8);
						return;
					}
					if ((len & 4UL) != 0UL)
					{
						*(int*)dest = *(int*)src;
						*(int*)(destEnd - 4) = *(int*)(srcEnd - 4);
						return;
					}
					// Lengths of 1 to 3 copy one byte from the start and, for 2 or 3, a 2-byte
					// move ending at the last byte.
					if (len != 0UL)
					{
						*dest = *src;
						if ((len & 2UL) != 0UL)
							*(short*)(destEnd - 2) = *(short*)(srcEnd - 2);
					}
					return;
				}
				if (len <= 2048UL)
				{
					if (len > 64UL)
					{
						// Whole 64-byte blocks advance dest and src, while destEnd and srcEnd stay
						// fixed for the tail moves; len 100 copies one block and leaves 36 bytes.
						ulong num = len / 64UL;
						do
						{
							*(RijndaelUtils.Block64*)dest = *(RijndaelUtils.Block64*)src;
							dest += 64;
							src += 64;
							--num;
						}
						while (num > 0UL);
						len = len % 64UL;
						if (len <= 16UL)
						{
							*(RijndaelUtils.Block16*)(destEnd - 16) = *(RijndaelUtils.Block16*)(srcEnd - 16);
							return;
						}
					}
					*(RijndaelUtils.Block16*)dest = *(RijndaelUtils.Block16*)src;
					// For those 36 bytes, the moves cover bytes 64–79, 80–95 and 84–99.
					if (len > 32UL)
					{
						*(RijndaelUtils.Block16*)(dest + 16) = *(RijndaelUtils.Block16*)(src + 16);
						if (len > 48UL)
						{
							*(RijndaelUtils.Block16*)(dest + 32) = *(RijndaelUtils.Block16*)(src + 32);
						}
					}
					*(RijndaelUtils.Block16*)(destEnd - 16) = *(RijndaelUtils.Block16*)(srcEnd - 16);
					return;
				}
			}
			// Lengths over 2048 bytes and overlapping ranges go to Buffer.MemoryCopy.
			RijndaelUtils._Memmove(dest, src, len);
		}

		private static unsafe void _Memmove(byte* dest, byte* src, ulong len)
		{
			System.Buffer.MemoryCopy(src, dest, (long)len, (long)len);
		}

		#endregion
    }
}
