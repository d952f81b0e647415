/*
 * Reads and writes the raw fields of the player's native MP4 demux objects, record and black-frame
 * pointer arrays, node lists and the scheduler's advise-packet list at fixed offsets. Containers,
 * iterators and holders keep their main pointer in their first eight bytes. Array iterators step
 * one eight-byte pointer slot at a time, and node iterators find their payload 16 bytes into a
 * 32-byte node. Allocators size a block as count times element size, with a count limit that keeps
 * the product from wrapping, and send blocks of 4096 bytes or more to gnz and smaller ones to
 * AllocateMemory. Destroy methods run a cleanup routine first and free the block only when bit 0
 * of flags is set. The remaining helpers swap byte order, normalize character meta values and pick
 * DirectShow media types by elementary stream type.
 */
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Filters.mp4;
using demux = qualelia.CaptureCAM.Filters.mp4.demux;

internal partial class Module1
{
	/// <summary>
	/// Returns the pointer held in the first eight bytes of the holder; the holder itself is not
	/// checked, so self must point at a live holder.
	/// </summary>
	internal static unsafe demux.SampleTimes* ToSampleTimes(SampleDurationsHolder* self)
	{
		return *(demux.SampleTimes**)self;
	}

	internal static unsafe demux.KeyMap* ToKeyMap(KeyFrameMapHolder* self)
	{
		return *(demux.KeyMap**)self;
	}

	internal static unsafe demux.SampleSizes* ToSampleSizes(SampleSizeTableHolder* self)
	{
		return *(demux.SampleSizes**)self;
	}

	/// <summary>
	/// The container's first field is the start of a pointer array, and _Pos counts elements, so
	/// _Pos 3 lands 24 bytes past the start. No range check is made, so _Pos must be below the
	/// element count.
	/// </summary>
	internal static unsafe qualeliaBlackFrame** OffsetBlackFrame(std.BlackFrameContainer* self, ulong _Pos)
	{
		return *(qualeliaBlackFrame***)self + _Pos;
	}

	/// <summary>
	/// Stores ptr as the iterator's only field; the container argument is ignored, so the iterator
	/// keeps no link back to its container.
	/// </summary>
	internal static unsafe std.RecordIterator* InitPtrIterator(std.RecordIterator* self, CMovieRecord** ptr, std._Container_base0* container)
	{
		*(CMovieRecord***)self = ptr;
		return self;
	}

	internal static unsafe std.RecordBase* GetNq(std.RecordBase* _Val)
	{
		return _Val;
	}

	internal static unsafe CMovieRecord** GetMovieRecordPtr(CMovieRecord** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Does nothing: the slots hold raw pointers, so the records they point at are left untouched.
	/// </summary>
	internal static unsafe void DiscardRecordBlock(std.RecordAllocator* allocator, CMovieRecord** _Ptr)
	{
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(std.RecordConstIterator* self, std.RecordConstIterator* _Right)
	{
		// Two iterators are equal only when their stored addresses match exactly.
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Moves forward by eight bytes, one record pointer slot. No end check is made, so callers
	/// compare with an end iterator through IteratorEquals before reading the target.
	/// </summary>
	internal static unsafe std.RecordConstIterator* AdvanceIterator(std.RecordConstIterator* self)
	{
		*(long*)self = *(long*)self + 8L;
		return self;
	}

	internal static unsafe CMovieRecord** IteratorTarget(std.RecordConstIterator* self)
	{
		return *(CMovieRecord***)self;
	}

	internal static unsafe std.RecordConstIterator* SetIteratorTarget(std.RecordConstIterator* self, CMovieRecord** _Parg, std._Container_base0* _Pvector)
	{
		*(CMovieRecord***)self = _Parg;
		return self;
	}

	internal static unsafe std.RecordAllocator* CastToNs(std.RecordAllocatorBase* self)
	{
		return (std.RecordAllocator*)self;
	}

	internal static unsafe void DiscardRange(std.RecordAllocatorBase* self, CMovieRecord** first, CMovieRecord** last)
	{
	}

	internal static unsafe CMovieRecord** ReadRecordPtr(CMovieRecord*** _Val)
	{
		return *_Val;
	}

	internal static unsafe CMovieRecord** PassRecordPtr(CMovieRecord** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CMovieRecord** PassRecordArg(CMovieRecord** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the eight-byte pointer value, not the record, so both slots then refer to the same
	/// record.
	/// </summary>
	internal static unsafe void CopyRecordPtr(std.RecordAllocator* allocator, CMovieRecord** _Ptr, CMovieRecord** value)
	{
		*(long*)_Ptr = *(long*)value;
	}

	internal static unsafe void DestroyRecordRange(CMovieRecord** _First, CMovieRecord** _Last, std.RecordAllocator* _Al)
	{
	}

	internal static unsafe void ReleaseListBase(std.RecordListBase* self)
	{
	}

	internal static unsafe std.RecordAllocator* ToNsFromNt(std.RecordAllocatorView* self)
	{
		return (std.RecordAllocator*)self;
	}

	internal static unsafe void SwapIterators(std.RecordConstIterator* self, std.RecordConstIterator* _Right)
	{
	}

	internal static unsafe std.RecordIterator* InitNoFromPtr(std.RecordAllocatorBase* self, std.RecordIterator* result, CMovieRecord** _Ptr)
	{
		*(CMovieRecord***)result = _Ptr;
		return result;
	}

	internal static unsafe std.RecordAllocator* GetAllocator(std.RecordAllocator* self)
	{
		return self;
	}

	internal static unsafe CMovieRecord** GetRecordPtr(CMovieRecord** _Val)
	{
		return _Val;
	}

	internal static unsafe void CopyRecordSlot(std.RecordAllocator* allocator, CMovieRecord** _Ptr, CMovieRecord** value)
	{
		*(long*)_Ptr = *(long*)value;
	}

	internal static unsafe CMovieRecord*** GetRecordPtrPtr(CMovieRecord*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignRecordPtr(CMovieRecord** _Obj, CMovieRecord** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal static unsafe CMovieRecord** GetRecordArg(CMovieRecord** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The count limit is ulong.MaxValue divided by 8 (2^61 - 1), the largest count whose byte size
	/// still fits in a ulong; above it gny is called. A count of 0 returns null without allocating,
	/// 512 gives 4096 bytes and goes to gnz, and 10 gives 80 bytes and goes to AllocateMemory.
	/// </summary>
	internal static unsafe CMovieRecord** AllocateRecordArray(std.RecordAllocator* _Al, ulong* _Count)
	{
		ulong num;
		void* result;
		// The count is read as a signed long and then treated as unsigned, so a negative count
		// becomes a huge value and trips the limit.
		if ((ulong)(*(long*)_Count) > 2305843009213693951uL)
		{
			gny();
		}
		num = (ulong)(*(long*)_Count) * 8uL;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = gnz(num);
		}
		else
		{
			result = AllocateMemory(num);
		}
		return (CMovieRecord**)result;
	}

	internal static unsafe CMovieRecord** LoadRecordArray(CMovieRecord*** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Matches the allocation limit, so growing up to this count never asks for a byte size that
	/// wraps.
	/// </summary>
	internal static unsafe ulong MaxRecordCount(std.RecordAllocatorBase* self)
	{
		return 2305843009213693951uL;
	}

	internal static unsafe void ReleaseVectorBase(std.RecordVectorBase* self)
	{
	}

	internal static unsafe ulong MaxAllocCount(std.RecordAllocator* allocator)
	{
		return 2305843009213693951uL;
	}

	internal static unsafe std.RecordAllocator* ViewAsNs(std.RecordAllocatorBase* self)
	{
		return (std.RecordAllocator*)self;
	}

	/// <summary>
	/// Same sizing and routing as AllocateRecordArray, but the count comes by value instead of
	/// through a pointer.
	/// </summary>
	internal static unsafe CMovieRecord** AllocateRecords(std.RecordAllocator* self, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			gny();
		}
		ulong num = _Count * 8uL;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = gnz(num);
		}
		else
		{
			result = AllocateMemory(num);
		}
		return (CMovieRecord**)result;
	}

	/// <summary>
	/// Gives the byte size an array of _Count record pointers would need, after the same limit
	/// check; 100 gives 800.
	/// </summary>
	internal static ulong ComputeRecordBytes(ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			gny();
		}
		return _Count * 8uL;
	}

	internal static unsafe std.RecordAllocator* ViewNtAsNs(std.RecordAllocatorView* self)
	{
		return (std.RecordAllocator*)self;
	}

	/// <summary>
	/// Always returns a negative HRESULT and never writes to pMediaType, so any caller testing with
	/// FAILED sees a failure and gets no media type.
	/// </summary>
	internal static unsafe int FillMediaTypeStub(CSourceStream* self, CMediaType* pMediaType)
	{
		return -2147418113;
	}

	internal static unsafe void DetachIteratorBase(std._Iterator_base0* self, void* container)
	{
	}

	/// <summary>
	/// Forwards every argument unchanged to the Win32 FormatMessageW, so lpBuffer receives wide
	/// characters and the result is the number of characters stored, with 0 on failure.
	/// </summary>
	internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
	{
		return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
	}

	/// <summary>
	/// Both thread-status helpers view the stream as its CAMThread base and differ only in the
	/// request code passed to ThreadControl: 2 here and 3 in GetThreadStatusB. The unsigned result
	/// is returned as an int.
	/// </summary>
	internal static unsafe int GetThreadStatusA(CSourceStream* self)
	{
		return (int)ThreadControl((CAMThread*)self, 2u);
	}

	internal static unsafe int GetThreadStatusB(CSourceStream* self)
	{
		return (int)ThreadControl((CAMThread*)self, 3u);
	}

	/// <summary>
	/// Returns _Where unchanged and ignores size and tag, so the object is built in storage the
	/// caller already owns.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong size, void* _Where, bm.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal static unsafe CibaSchedule.CAdvisePacket* GetPacketHead(CibaSchedule.CAdvisePacket* self)
	{
		return self;
	}

	/// <summary>
	/// A packet's first eight bytes hold its next pointer. p takes over self's successor before
	/// self points at p, so self -&gt; A becomes self -&gt; p -&gt; A. In the other order p would
	/// point at itself and the rest of the list would be lost.
	/// </summary>
	internal static unsafe void LinkPacketAfter(CibaSchedule.CAdvisePacket* self, CibaSchedule.CAdvisePacket* p)
	{
		*(long*)p = *(long*)self;
		*(CibaSchedule.CAdvisePacket**)self = p;
	}

	internal static unsafe int IsPacketListEmpty(CibaSchedule.CAdvisePacket* self)
	{
		// self is the list head, so an empty list is one whose next pointer is zero; the result is
		// 1 or 0 rather than a bool.
		return ((*(long*)self == 0) ? 1 : 0);
	}

	/// <summary>
	/// Unlinks the first packet after self and returns it without freeing it, leaving the caller to
	/// own it. The list must not be empty, so check IsPacketListEmpty first.
	/// </summary>
	internal static unsafe CibaSchedule.CAdvisePacket* PopAdvisePacket(CibaSchedule.CAdvisePacket* self)
	{
		CibaSchedule.CAdvisePacket* result = *(CibaSchedule.CAdvisePacket**)self;
		*(long*)self = *(long*)result;
		return result;
	}

	/// <summary>
	/// Unlinks like PopAdvisePacket but frees the packet with a 64-byte delete instead of returning
	/// it, so no other pointer to that packet may still be in use.
	/// </summary>
	internal static unsafe void RemoveAdvisePacket(CibaSchedule.CAdvisePacket* self)
	{
		CibaSchedule.CAdvisePacket* ptr = *(CibaSchedule.CAdvisePacket**)self;
		*(long*)self = *(long*)ptr;
		delete(ptr, 64uL);
	}

	internal static unsafe void ResetSchedule(CibaSchedule* self)
	{
	}

	internal static unsafe demux.Descriptor.eType ReadDescriptorType(demux.Descriptor* self)
	{
		// The descriptor's type tag is its first int.
		return (demux.Descriptor.eType)(*(int*)self);
	}

	internal static ushort SwapBytes16(ushort x)
	{
		// Swaps the two bytes: 0x1234 becomes 0x3412, because the low byte moves up eight bits and
		// the high byte moves down.
		return (ushort)((uint)(ushort)((uint)(x << 8) & 0xFF00u) | ((uint)x >> 8));
	}

	internal static uint SwapBytes32(uint x)
	{
		// Reverses all four bytes. For 0x11223344, (0x3300 | 0x33440000) shifted left 8 truncates
		// to 0x44330000; adding 0x2200 and 0x11 gives 0x44332211.
		return ((x & 0xFF00u) | (x << 16)) << 8 | (x & 0xFF0000) >> 8 | (x >> 24);
	}

	internal static unsafe int GetNoChangeBufferSize(demux.NoChangeHandler* self, int MaxSize)
	{
		// Returns MaxSize unchanged, so this handler asks for exactly the size it is offered.
		return MaxSize;
	}

	internal static unsafe void ResetNoChangeHandler(demux.NoChangeHandler* self)
	{
	}

	internal static unsafe int EnsureAacBufferSize(demux.CoreAACHandler* self, int MaxSize)
	{
		// Raises the buffer size to at least 8192: 4000 becomes 8192 and 10000 stays 10000. The
		// write back to MaxSize changes only the local parameter.
		int result = ((MaxSize >= 8192) ? MaxSize : 8192);
		MaxSize = result;
		return MaxSize;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsKnownElementaryType(demux.ElementaryType* self)
	{
		int num = *(int*)self;
		int result;
		// Only tags 1 through 6 count as known; 0, negative tags and 7 or above give false.
		if (num > 0 && (uint)num < 7u)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryCreateMediaType(demux.ElementaryType* self, CMediaType* pmt, int nType)
	{
		// Chooses a builder from the tag in the first int of self and from nType. Tags 1 and 4
		// pass any nType to hce. Tag 3 accepts nType 0 or 1, each with its own builder. Tags 2, 5,
		// 6, 7 and 8 accept only nType 0. Any other pair, such as tag 2 with nType 1, returns
		// false without calling a builder.
		switch (*(int*)self)
		{
		case 1:
		case 4:
			return hce(self, pmt, nType);
		case 2:
			if (nType == 0)
			{
				return hcd(self, pmt);
			}
			break;
		case 3:
			if (nType == 0)
			{
				return hcc(self, pmt);
			}
			if (nType == 1)
			{
				return hcb(self, pmt);
			}
			break;
		case 5:
			if (nType == 0)
			{
				return hcf(self, pmt);
			}
			break;
		case 6:
			if (nType == 0)
			{
				return hcg(self, pmt);
			}
			break;
		case 7:
			if (nType == 0)
			{
				return hch(self, pmt);
			}
			break;
		case 8:
			if (nType == 0)
			{
				return hci(self, pmt);
			}
			break;
		}
		return false;
	}

	internal static unsafe byte* GetPtrHolderValue(PtrHolder* self)
	{
		return *(byte**)self;
	}

	internal static unsafe void ReleasePtrHolder(PtrHolder* self)
	{
		hcp(self);
	}

	internal static unsafe mp4ptr_shared_count* InitSharedCount(mp4ptr_shared_count* self)
	{
		*(int*)self = 1;
		return self;
	}

	internal static unsafe long ComputeSampleDuration(demux.SampleTimes* self, long nTrack)
	{
		// Scales nTrack to 100-nanosecond DirectShow reference time (10,000,000 per second) by
		// dividing by the int at the start of self. With 45000 and a divisor of 90000 the result
		// is 5,000,000, half a second. Multiplying first keeps the precision; the divisor must be
		// nonzero, and nTrack must stay below about 9.2 × 10^11 for the product to fit in a long.
		return nTrack * 10000000 / *(int*)self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsMovieTrackValid(demux.MovieTrack* self)
	{
		// A track counts as valid when its first eight bytes are nonzero.
		int result = ((*(long*)self != 0) ? 1 : 0);
		return (byte)result != 0;
	}

	internal static unsafe demux.ElementaryType.eESType ReadElementaryStreamType(demux.ElementaryType* self)
	{
		return (demux.ElementaryType.eESType)(*(int*)self);
	}

	/// <summary>
	/// hds always runs first. Bit 0 of flags then decides whether the 160-byte block is also freed.
	/// self is returned either way, so after a freeing call the pointer must not be used.
	/// </summary>
	internal static unsafe void* DestroyInfo(qualeliaInfo* self, uint flags)
	{
		hds(self);
		if ((flags & 1) != 0)
		{
			delete(self, 160uL);
		}
		return self;
	}

	internal static unsafe qualeliaBlackFrame** ReadBlackFramePtr(std.BlackFrameIterator* _It)
	{
		return *(qualeliaBlackFrame***)_It;
	}

	internal static unsafe void ClearMovieTrackContainer(std.MovieTrackContainer* self)
	{
		hip(self);
	}

	/// <summary>
	/// Each read and clear pair below takes the object pointer from the holder's first field, or
	/// passes the whole holder to its own cleanup routine (hiq, his, hiu, hiw or hiy). Reading
	/// leaves the holder unchanged.
	/// </summary>
	internal static unsafe demux.MovieTrack* ReadMovieTrackPtr(MovieTrackHolder* self)
	{
		return *(demux.MovieTrack**)self;
	}

	internal static unsafe void ClearMovieTrackHolder(MovieTrackHolder* self)
	{
		hiq(self);
	}

	internal static unsafe demux.SampleTimes* ReadSampleTimesPtr(SampleDurationsHolder* self)
	{
		return *(demux.SampleTimes**)self;
	}

	internal static unsafe void ClearSampleDurationsHolder(SampleDurationsHolder* self)
	{
		his(self);
	}

	internal static unsafe demux.KeyMap* ReadKeyMapPtr(KeyFrameMapHolder* self)
	{
		return *(demux.KeyMap**)self;
	}

	internal static unsafe void ClearKeyFrameMapHolder(KeyFrameMapHolder* self)
	{
		hiu(self);
	}

	internal static unsafe demux.SampleSizes* ReadSampleSizesPtr(SampleSizeTableHolder* self)
	{
		return *(demux.SampleSizes**)self;
	}

	internal static unsafe void ClearSampleSizeTableHolder(SampleSizeTableHolder* self)
	{
		hiw(self);
	}

	internal static unsafe demux.ElementaryType* ReadElementaryPtr(ElementaryHolder* self)
	{
		return *(demux.ElementaryType**)self;
	}

	internal static unsafe void ClearElementaryHolder(ElementaryHolder* self)
	{
		hiy(self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(std.NodeIterator2* self, std.NodeIterator2* _Right)
	{
		// The result is the inverse of address equality; the byte conversions only produce the
		// inverted flag.
		return (byte)(((byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0) ? 1 : 0) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorIsEqual(std.NodeIterator2* self, std.NodeIterator2* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe AtomHolder* GetBlackFrameSlot(std.NodeIteratorHolder2* self)
	{
		// The payload starts 16 bytes past the node address held by the iterator, so the returned
		// holder lives inside the node and is valid only while the node exists.
		return (AtomHolder*)(*(long*)self + 16L);
	}

	internal static unsafe void AssignAtomValue(std.NodeContainer* self, AtomHolder* _Val)
	{
		// Reads the head node from the container's first field and passes it to hhy together with
		// the value.
		hhy(self, *(std.NodeHandle**)self, _Val);
	}

	internal static unsafe std.NodeIteratorHolder2* CopyGuToOf(std.NodeContainer* self, std.NodeIteratorHolder2* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe void DestroyGuNodes(std.NodeContainer* self)
	{
		// FreeNode releases the head's 32 bytes, so hlb has to run first while the head is still
		// allocated.
		hlb((std.NodeAllocator2*)self, *(std.NodeHandle**)self);
		FreeNode((std.NodeAllocator2*)self, *(std.NodeHandle**)self);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsPtrHolderNull(PtrHolder* self)
	{
		// Tests only the pointer field, not whatever it points at.
		return (byte)((*(long*)self == 0) ? 1 : 0) != 0;
	}

	internal static unsafe demux.Atom* ReadAtomPtr(AtomHolder* self)
	{
		return *(demux.Atom**)self;
	}

	internal static unsafe demux.Atom* ReadAtomPtrAlt(AtomHolder* self)
	{
		return *(demux.Atom**)self;
	}

	internal static unsafe void ClearAtomHolder(AtomHolder* self)
	{
		hjf(self);
	}

	internal static unsafe std.BlackFrameIterator* CopyFxToFo(std.BlackFrameContainer* self, std.BlackFrameIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe void AssignBlackFrameSlot(std.BlackFrameContainer* self, qualeliaBlackFrame** _Val)
	{
		hie(self, _Val);
	}

	internal static unsafe void ClearFxContainer(std.BlackFrameContainer* self)
	{
		hjo(self);
	}

	internal static unsafe std.NativeBuffer* AssignStringBase(std.NativeBuffer* self, std.NativeBuffer* _Right)
	{
		// The guard skips self-assignment. Otherwise gpk would act on self before goy reads
		// _Right, and goy would then read a source that gpk had already changed.
		if (self != _Right)
		{
			gpk(self);
			goy(self, _Right);
		}
		return self;
	}

	internal static unsafe sbyte** MaxSbytePtr(sbyte** _Left, sbyte** _Right)
	{
		sbyte** result;
		// Compares the pointers stored at the two addresses as unsigned values and returns the
		// address that holds the larger one. On a tie _Left is returned, so equal inputs give
		// _Left.
		if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	internal static unsafe std.NodeIteratorHolder2* InitOfFromNode(std.NodeIteratorHolder2* self, std.NodeHandle* node, std.NodeList2* list)
	{
		*(std.NodeHandle**)self = node;
		return self;
	}

	internal static unsafe std.BlackFrameIterator* InitFoFromPtr(std.BlackFrameIterator* self, qualeliaBlackFrame** ptr, std._Container_base0* container)
	{
		*(qualeliaBlackFrame***)self = ptr;
		return self;
	}

	internal static unsafe std.NodeIterator2* InitOeFromNode(std.NodeIterator2* self, std.NodeHandle* node, std.NodeList2* list)
	{
		*(std.NodeHandle**)self = node;
		return self;
	}

	internal static unsafe void DiscardFoRange(std.BlackFrameIterator* _First, std.BlackFrameIterator* _Last)
	{
	}

	internal static unsafe std.NodeList2* GetNodeListPtr(std.NodeList2* _Val)
	{
		return _Val;
	}

	internal static unsafe std.BlackFrameRef* GetBlackFrameRef(std.BlackFrameRef* _Val)
	{
		return _Val;
	}

	internal static unsafe qualeliaBlackFrame** GetBlackFramePtrSlot(qualeliaBlackFrame** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DiscardGcSlot(std.BlackFrameAllocator* allocator, qualeliaBlackFrame** _Ptr)
	{
	}

	internal static unsafe std.NativeBuffer* GetStringBasePtr(std.NativeBuffer* _Val)
	{
		return _Val;
	}

	internal static unsafe void DiscardPairBase(std.LockBlock* _Left, std.LockBlock* _Right)
	{
	}

	internal static unsafe std.CharBase* GetCharBasePtr(std.CharBase* _Val)
	{
		return _Val;
	}

	internal static unsafe sbyte* GetSbytePtr(sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe std.MovieTrackAllocator* ViewGpAsOi(std.MovieTrackContainer* self)
	{
		return (std.MovieTrackAllocator*)self;
	}

	internal static unsafe std.NodeListIterator* InitOkFromNode(std.NodeListIterator* self, std.NodeHandle* _Pnode, std.NodeList2* _Plist)
	{
		*(std.NodeHandle**)self = _Pnode;
		return self;
	}

	internal static unsafe AtomHolder* GetOeHl(std.NodeIterator2* self)
	{
		// Uses the same 16-byte payload offset as GetBlackFrameSlot.
		return (AtomHolder*)(*(long*)self + 16L);
	}

	internal static unsafe void DestroyGuBuffers(std.NodeContainer* self)
	{
		// Same steps and order as DestroyGuNodes: hlb first, then the 32-byte free.
		hlb((std.NodeAllocator2*)self, *(std.NodeHandle**)self);
		FreeNode((std.NodeAllocator2*)self, *(std.NodeHandle**)self);
	}

	internal static unsafe std.BlackFrameIteratorPtr* InitGgFromPtr(std.BlackFrameIteratorPtr* self, qualeliaBlackFrame** _Parg, std._Container_base0* _Pvector)
	{
		*(qualeliaBlackFrame***)self = _Parg;
		return self;
	}

	internal static unsafe qualeliaBlackFrame** ReadFoPtr(std.BlackFrameIterator* self)
	{
		return *(qualeliaBlackFrame***)self;
	}

	internal static unsafe std.BlackFrameIterator* StepFoBack(std.BlackFrameIterator* self)
	{
		*(long*)self = *(long*)self - 8L;
		return self;
	}

	internal static unsafe qualeliaBlackFrame** ReadFoTarget(std.BlackFrameIterator* self)
	{
		return *(qualeliaBlackFrame***)self;
	}

	internal static unsafe std.BlackFrameAllocator* ViewFxAsGc(std.BlackFrameContainer* self)
	{
		return (std.BlackFrameAllocator*)self;
	}

	internal static unsafe void DiscardFxRange(std.BlackFrameContainer* self, qualeliaBlackFrame** first, qualeliaBlackFrame** last)
	{
	}

	internal static int GetEofCode()
	{
		// The end-of-file code is -1, outside the 0 to 255 range ToMetaInt produces.
		return -1;
	}

	internal static int NormalizeMeta(int _Meta)
	{
		int result;
		// Only -1 is mapped to 0, so the result never equals the end-of-file code and other values
		// pass through.
		if (_Meta == -1)
		{
			result = 0;
		}
		else
		{
			result = _Meta;
		}
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsSameMeta(int _Left, int _Right)
	{
		return (byte)((_Left == _Right) ? 1 : 0) != 0;
	}

	internal static int ToMetaInt(sbyte _Ch)
	{
		// Casting through byte turns sbyte -1 (0xFF) into 255 rather than -1, so a real character
		// never looks like end of file.
		return (byte)_Ch;
	}

	internal static sbyte ToMetaChar(int _Meta)
	{
		// Keeps only the low eight bits: 255 becomes -1 and 256 becomes 0.
		return (sbyte)_Meta;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsSameChar(sbyte _Left, sbyte _Right)
	{
		return (byte)((_Left == _Right) ? 1 : 0) != 0;
	}

	internal static unsafe void* DestroyMovieTrack(demux.MovieTrack* self, uint flags)
	{
		// Uses the same pattern as DestroyInfo with hkg and a 136-byte block. The three destroy
		// methods that follow differ only in their cleanup routine and their block size of 24, 96
		// or 152 bytes.
		hkg(self);
		if ((flags & 1) != 0)
		{
			delete(self, 136uL);
		}
		return self;
	}

	internal static unsafe void* DestroyKeyMap(demux.KeyMap* self, uint flags)
	{
		hdb(self);
		if ((flags & 1) != 0)
		{
			delete(self, 24uL);
		}
		return self;
	}

	internal static unsafe void* DestroySampleSizes(demux.SampleSizes* self, uint flags)
	{
		hki(self);
		if ((flags & 1) != 0)
		{
			delete(self, 96uL);
		}
		return self;
	}

	internal static unsafe void* DestroyElementaryType(demux.ElementaryType* self, uint flags)
	{
		hbp(self);
		if ((flags & 1) != 0)
		{
			delete(self, 152uL);
		}
		return self;
	}

	internal static unsafe MovieTrackHolder* GetMovieTrackArg(MovieTrackHolder* _Arg)
	{
		return _Arg;
	}

	internal static unsafe AtomHolder* GetAtomArg(AtomHolder* _Arg)
	{
		return _Arg;
	}

	internal static unsafe qualeliaBlackFrame** GetBlackFrameArg(qualeliaBlackFrame** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopyBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		// Copies _Count bytes from _First2 to _First1; memmove keeps overlapping ranges correct.
		memmove(_First1, _First2, _Count);
	}

	internal static unsafe sbyte* GetSbyteVal(sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe std.CharRef* GetCharRefVal(std.CharRef* _Val)
	{
		return _Val;
	}

	internal static unsafe void AssignNodePtr(std.NodeHandle** _Obj, std.NodeHandle** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal static unsafe void FreeNode(std.NodeAllocator2* _Al, std.NodeHandle* _Ptr)
	{
		// Frees 32 bytes, the per-node size that AllocateNodes multiplies by.
		delete(_Ptr, 32uL);
	}

	internal static unsafe std.BlackFrameIterator* GetFoArg(std.BlackFrameIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe qualeliaBlackFrame** GetBlackFramePtrArg(qualeliaBlackFrame** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DiscardBlackFrameRange(qualeliaBlackFrame** _First, qualeliaBlackFrame** _Last, std.BlackFrameAllocator* _Al)
	{
	}

	internal static unsafe std.MovieTrackAllocator* ViewOhAsOi(std.MovieTrackAllocatorView* self)
	{
		return (std.MovieTrackAllocator*)self;
	}

	internal static unsafe std.MovieTrackAllocator* GetOiPtr(std.MovieTrackAllocator* self)
	{
		return self;
	}

	internal static unsafe std.NodeHandle* AllocateNodes(std.NodeAllocator2* self, ulong _Count)
	{
		// The limit is ulong.MaxValue divided by 32 (2^59 - 1), so the byte size cannot wrap. 128
		// nodes need 4096 bytes and go to gnz; 10 nodes need 320 bytes and go to AllocateMemory.
		if (_Count > 576460752303423487uL)
		{
			gny();
		}
		ulong num = _Count * 32uL;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = gnz(num);
		}
		else
		{
			result = AllocateMemory(num);
		}
		return (std.NodeHandle*)result;
	}

	internal static unsafe std.NodeAllocator2* GetHiPtr(std.NodeAllocator2* self)
	{
		return self;
	}

	internal static unsafe std.NodeAllocator2* ViewGuAsHi(std.NodeContainer* self)
	{
		return (std.NodeAllocator2*)self;
	}

	internal static unsafe ulong MaxNodeCount(std.NodeContainer* self)
	{
		return 576460752303423487uL;
	}

	internal static unsafe std.BlackFrameAllocator* ViewGdAsGc(std.BlackFrameAllocatorView* self)
	{
		return (std.BlackFrameAllocator*)self;
	}

	internal static unsafe std.BlackFrameIteratorPtr* StepGgBack(std.BlackFrameIteratorPtr* self)
	{
		*(long*)self = *(long*)self - 8L;
		return self;
	}

	internal static unsafe qualeliaBlackFrame** ReadGgTarget(std.BlackFrameIteratorPtr* self)
	{
		return *(qualeliaBlackFrame***)self;
	}

	internal static unsafe std.BlackFrameAllocator* GetGcPtr(std.BlackFrameAllocator* self)
	{
		return self;
	}

	internal static unsafe std.NativeBuffer* AssignStringRange(std.NativeBuffer* self, sbyte* _Ptr, ulong _Count)
	{
		// Returns whatever hnf returns for the range.
		return hnf(self, _Ptr, _Count);
	}

	internal static int ConvertOpenMode(int _Mode)
	{
		// Builds the result bit by bit from _Mode. Bit 1 clear starts from 4, otherwise from 0.
		// Bit 2 clear adds 2, bit 8 adds 8, and bit 4 adds 0x10. So 0 gives 6, 1 gives 2, 3 gives
		// 0, and 9 gives 10.
		int num = 0;
		int result;
		if ((_Mode & 1) != 0)
		{
			result = num;
		}
		else
		{
			result = 4;
		}
		num = result;
		if ((_Mode & 2) == 0)
		{
			num |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			num |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			num |= 0x10;
		}
		return num;
	}

	internal static unsafe qualeliaBlackFrame** GetBlackFrameArgPtr(qualeliaBlackFrame** _Arg)
	{
		return _Arg;
	}

	internal static unsafe MovieTrackHolder* GetMovieTrackPtr(MovieTrackHolder* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe MovieTrackHolder* AllocateMovieTracks(std.MovieTrackAllocator* _Al, ulong* _Count)
	{
		ulong num;
		void* result;
		// Holders take 16 bytes each, so the limit is 2^60 - 1. 256 holders need 4096 bytes and go
		// to gnz; 3 need 48 bytes and go to AllocateMemory.
		if ((ulong)(*(long*)_Count) > 1152921504606846975uL)
		{
			gny();
		}
		num = (ulong)(*(long*)_Count) * 16uL;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = gnz(num);
		}
		else
		{
			result = AllocateMemory(num);
		}
		return (MovieTrackHolder*)result;
	}

	internal static unsafe MovieTrackHolder* ReadMovieTrackIterator(MovieTrackHolder** _It)
	{
		return *_It;
	}

	internal static unsafe MovieTrackHolder* ReadMovieTrackTarget(MovieTrackHolder** _It)
	{
		return *_It;
	}

	internal static unsafe AtomHolder* GetAtomPtr(AtomHolder* _Val)
	{
		return _Val;
	}

	internal static unsafe void AssignBlackFramePtr(qualeliaBlackFrame** _Obj, qualeliaBlackFrame** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal static unsafe qualeliaBlackFrame** AllocateBlackFrames(std.BlackFrameAllocator* _Al, ulong* _Count)
	{
		ulong num;
		void* result;
		// Same 8-byte sizing, limit and routing as AllocateRecordArray, applied to black-frame
		// pointers.
		if ((ulong)(*(long*)_Count) > 2305843009213693951uL)
		{
			gny();
		}
		num = (ulong)(*(long*)_Count) * 8uL;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = gnz(num);
		}
		else
		{
			result = AllocateMemory(num);
		}
		return (qualeliaBlackFrame**)result;
	}

	internal static unsafe void CopyBlackFramePtr(std.BlackFrameAllocator* allocator, qualeliaBlackFrame** _Ptr, qualeliaBlackFrame** value)
	{
		*(long*)_Ptr = *(long*)value;
	}

	internal static unsafe qualeliaBlackFrame** ReadBlackFrameIterator(qualeliaBlackFrame*** _It)
	{
		return *_It;
	}

	internal static unsafe void ClearMovieTrackElement(std.MovieTrackAllocator* allocator, MovieTrackHolder* _Ptr)
	{
		// Runs the same hiq cleanup as ClearMovieTrackHolder on one element, without freeing the
		// element's slot.
		hiq(_Ptr);
	}

	internal static unsafe std.NodeHandle** GetNodePtrPtr(std.NodeHandle** _Val)
	{
		return _Val;
	}

	internal static unsafe std.NodeHandle** GetNodePtrArg(std.NodeHandle** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DiscardNodePtr(std.NodeHandle** _Obj)
	{
	}

	internal static unsafe void AssignNodePtrSlot(std.NodeHandle** _Obj, std.NodeHandle** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal static unsafe void ClearAtomElement(std.NodeAllocator2* allocator, AtomHolder* _Ptr)
	{
		// Runs hjf on the atom element in place; the node stays allocated.
		hjf(_Ptr);
	}

	internal static ulong ComputeNodeBytes(ulong _Count)
	{
		// Gives 32 bytes per node after the same limit check as AllocateNodes; 3 nodes give 96.
		if (_Count > 576460752303423487uL)
		{
			gny();
		}
		return _Count * 32uL;
	}

	internal static unsafe void DiscardMovieTrackRange(std.MovieTrackContainer* self, MovieTrackHolder* first, MovieTrackHolder* last)
	{
	}

	internal static unsafe ulong MaxMovieTrackCount(std.MovieTrackContainer* self)
	{
		// Matches the AllocateMovieTracks limit for 16-byte holders.
		return 1152921504606846975uL;
	}

	internal static unsafe std.NodeAllocator2* ViewHjAsHi(std.NodeAllocatorView* self)
	{
		return (std.NodeAllocator2*)self;
	}

	internal static unsafe ulong MaxHiCount(std.NodeAllocator2* allocator)
	{
		return 576460752303423487uL;
	}

	internal static unsafe std.NodeAllocator2* ViewGuAsHiNodes(std.NodeContainer* self)
	{
		return (std.NodeAllocator2*)self;
	}

	internal static unsafe ulong MaxBlackFrameCount(std.BlackFrameContainer* self)
	{
		return 2305843009213693951uL;
	}

	internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		// Returns the destination so that calls can be chained.
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	internal static unsafe void* DestroyMovieTrackElement(MovieTrackHolder* self, uint flags)
	{
		// Destroys a 16-byte holder: hiq always runs, and the holder is freed only when bit 0 of
		// flags is set.
		hiq(self);
		if ((flags & 1) != 0)
		{
			delete(self, 16uL);
		}
		return self;
	}

	internal static unsafe void* DestroyAtomElement(AtomHolder* self, uint flags)
	{
		// Same pattern for an atom holder, with hjf as the cleanup routine.
		hjf(self);
		if ((flags & 1) != 0)
		{
			delete(self, 16uL);
		}
		return self;
	}

	internal static unsafe qualeliaBlackFrame** ReadBlackFrameSlot(qualeliaBlackFrame*** _Val)
	{
		return *_Val;
	}

	internal static unsafe qualeliaBlackFrame** GetBlackFrameSlotArg(qualeliaBlackFrame** _Arg)
	{
		return _Arg;
	}
}
