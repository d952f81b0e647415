/*
 * These are low-level unsafe helpers for the containers and COM objects of an MP4 muxer filter:
 * raw slot allocators, iterators, element accessors, destroy and delete routines, and a few pin
 * and filter callbacks. Each allocator compares its element count with a cap and calls gny above
 * it. The cap is the largest count whose product with the slot size fits in a ulong. It then picks
 * null, gnz or @new by byte size, and the node free helpers release the same per-node sizes.
 * Iterators here store one 8-byte address, and equality compares only that address. Delete helpers
 * run a type-specific cleanup call and release memory only when bit 0 of their flag is set.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Exchanges the pointer values held in the two slots; both slots must be readable and
    /// writable, and passing the same slot twice leaves it unchanged because the saved copy is
    /// written back.
    /// </summary>
    internal static unsafe void SwapBlackFramePointers(
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** _Left,
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** _Right)
    {
        // The left value is saved before *_Left is overwritten; without this copy both slots would
        // end up holding the right-hand pointer.
        qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame* ptr = *_Left;
        *_Left = *_Right;
        *_Right = ptr;
    }

    /// <summary>
    /// Pass-through helpers like this one return their argument unchanged, so they can stand
    /// wherever a pointer expression is expected without altering it.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder** ForwardMovieTrackHolderPointer(qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder** _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* UnfancyMovieTrackHolder(qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** ForwardBlackFramePointer(
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** _Val)
    {
        return _Val;
    }

    internal static unsafe std.NodeHandle** ForwardNodeHandlePointer(std.NodeHandle** _Arg) => _Arg;

    /// <summary>
    /// The body is empty, so calling it releases nothing and b may be any value, including null.
    /// </summary>
    internal static unsafe void DestroyNodeProxy(std.os* b)
    {
    }

    /// <summary>
    /// Fixed cap, independent of A_0: 1152921504606846975 × 16 = 2^64 − 16, so this is the largest
    /// MovieTrackHolder count whose 16-byte slots still fit in a ulong byte count.
    /// </summary>
    internal static unsafe ulong MovieTrackMaxSize(std.MovieTrackAllocator* A_0) => 1152921504606846975;

    /// <summary>
    /// Reinterprets the container address as its allocator with no offset, so the allocator is
    /// taken to sit at the very start of the container.
    /// </summary>
    internal static unsafe std.MovieTrackAllocator* GetMovieTrackAllocator(std.MovieTrackContainer* b) => (std.MovieTrackAllocator*)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* AllocateMovieTracks(std.MovieTrackAllocator* b, ulong _Count)
    {
        // Counts above the cap are routed to gny before the multiplication below is reached.
        if (_Count > 1152921504606846975UL)
            Module1.gny();
        ulong bytes = _Count * 16UL;
        void* p;
        // A zero count yields null, so callers must accept a null block for an empty request.
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            // The 4096 threshold compares bytes, not elements, so the same count can take
            // different routes for different slot sizes.
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder*)p;
    }

    internal static unsafe std.NodeAllocator2* GetNodeAllocator(std.NodeAllocatorView* b) => (std.NodeAllocator2*)b;

    /// <summary>
    /// Cap for 8-byte black-frame pointer slots: 2305843009213693951 × 8 = 2^64 − 8, the largest
    /// count whose byte size fits in a ulong.
    /// </summary>
    internal static unsafe ulong BlackFrameMaxSize(std.BlackFrameAllocator* A_0) => 2305843009213693951;

    internal static unsafe std.BlackFrameAllocator* GetBlackFrameAllocator(std.BlackFrameContainer* b) => (std.BlackFrameAllocator*)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** AllocateBlackFrames(std.BlackFrameAllocator* b, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
            Module1.gny();
        ulong bytes = _Count * 8UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame**)p;
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame*** ForwardBlackFrameArray(
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* AddressOfMovieTrackHolder(qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* ForwardMovieTrackHolder(qualelia.CaptureCAM.Filters.mp4.MovieTrackHolder* _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame*** AddressOfBlackFrameArray(
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the 8-byte pointer stored at b into the slot at _Ptr; the allocator parameter is
    /// ignored and nothing beyond those 8 bytes is written.
    /// </summary>
    internal static unsafe void ConstructBlackFramePointer(
      std.BlackFrameAllocator* __unnamed000,
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** _Ptr,
      qualelia.CaptureCAM.Filters.mp4.qualeliaBlackFrame** b)
    {
        *(long*)_Ptr = (long)*(ulong*)b;
    }

    /// <summary>
    /// Returns the byte size for _Count MovieTrackHolder slots, with the same cap check as
    /// AllocateMovieTracks; for example, 3 gives 48.
    /// </summary>
    internal static ulong GetMovieTrackByteSize(ulong _Count)
    {
        if (_Count > 1152921504606846975UL)
            Module1.gny();
        return _Count * 16UL;
    }

    internal static unsafe std.MovieTrackAllocator* GetMovieTrackAllocatorFromView(std.MovieTrackAllocatorView* b) => (std.MovieTrackAllocator*)b;

    internal static unsafe std.BlackFrameAllocator* GetBlackFrameAllocatorFromView(std.BlackFrameAllocatorView* b) => (std.BlackFrameAllocator*)b;

    internal static unsafe std.LockBlock* ForwardLockBlock(std.LockBlock* _Arg) => _Arg;

    internal static unsafe std.LockBlock* GetLockBlock(std.LockBlock* b) => b;

    /// <summary>
    /// Placement form: no memory is obtained, and the caller's _Where is returned so an object can
    /// be built in storage it already owns; the size and tag are ignored.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, bv.__clr_placement_new_t __unnamed002) => _Where;

    /// <summary>
    /// Reads the DurationIndex's leading 32-bit field, the same value ToDurationUnits multiplies
    /// by.
    /// </summary>
    internal static unsafe int GetDurationScale(qualelia.CaptureCAM.Filters.mp4.muxer.DurationIndex* b) => *(int*)b;

    /// <summary>
    /// The product is formed before dividing, then truncated toward zero. For example, scale 90000
    /// and t = 5,000,000 give 90000 × 5,000,000 / 10,000,000 = 45000, while scale 1000 and t = 100
    /// give 0.
    /// </summary>
    internal static unsafe long ToDurationUnits(
      qualelia.CaptureCAM.Filters.mp4.muxer.DurationIndex* b,
      long t)
    {
        return (long)*(int*)b * t / 10000000L;
    }

    /// <summary>
    /// Returns the constant 90000 for every writer; b is never dereferenced and may be null.
    /// </summary>
    internal static unsafe int GetMovieTimescale(qualelia.CaptureCAM.Filters.mp4.muxer.MovieWriter* b) => 90000;

    /// <summary>
    /// Forwards to the C runtime's _gmtime64, which converts a 64-bit time into a broken-down UTC
    /// tm; the returned pointer comes straight from that call.
    /// </summary>
    internal static unsafe tm* GmTime64(long* _Time) => Module1._gmtime64(_Time);

    /// <summary>
    /// Inverse direction through _mkgmtime64: a UTC tm back to a 64-bit time.
    /// </summary>
    internal static unsafe long MkGmTime64(tm* _Tm) => Module1._mkgmtime64(_Tm);

    internal static unsafe long Time64(long* _Time) => Module1._time64(_Time);

    /// <summary>
    /// Empty track iterator: its only 8-byte field, the element address, is set to zero, whereas
    /// TrackBegin loads the vector's base pointer instead.
    /// </summary>
    internal static unsafe std.pc* InitTrackIterator(std.pc* b)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// These four list destructors reinterpret their list as std.fu and hand it to hxr, the same
    /// call DestroyPtrHolderVector makes, so all four list types must share that layout.
    /// </summary>
    internal static unsafe void DestroySizeIndex(qualelia.CaptureCAM.Filters.mp4.muxer.SizeIndex* b) => Module1.hxr((std.fu*)b);

    internal static unsafe void DestroyListOfLongs(qualelia.CaptureCAM.Filters.mp4.muxer.ListOfLongs* b) => Module1.hxr((std.fu*)b);

    internal static unsafe void DestroyListOfPairs(qualelia.CaptureCAM.Filters.mp4.muxer.ListOfPairs* b) => Module1.hxr((std.fu*)b);

    internal static unsafe void DestroyListOfI64(qualelia.CaptureCAM.Filters.mp4.muxer.ListOfI64* b) => Module1.hxr((std.fu*)b);

    /// <summary>
    /// Sample-list iterators in their plain, const and unchecked forms all default to a zero node
    /// address, written into their first 8 bytes.
    /// </summary>
    internal static unsafe std.pe* InitSampleListIterator(std.pe* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe std.pf* InitSampleListConstIterator(std.pf* b)
    {
        *(long*)b = 0L;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TrackConstIteratorNotEqual(std.pg* b, std.pg* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) == 0;

    internal static unsafe std.pg* InitTrackConstIterator(std.pg* b)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// A track iterator holds the element's address, so dereferencing returns that address
    /// reinterpreted as an fs pointer.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* DereferenceTrackIterator(std.pc* b) => *(qualelia.CaptureCAM.Filters.mp4.fs**)b;

    /// <summary>
    /// Elements lie 16 bytes apart from the base address in the vector's first field, so position 3
    /// starts at base + 48; _Pos is not checked against any size.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* TrackAt(std.fr* b, ulong _Pos)
    {
        return (qualelia.CaptureCAM.Filters.mp4.fs*)(*(byte**)b + _Pos * 16UL);
    }

    /// <summary>
    /// Copies the vector's base address into c, so the iterator starts at the first element slot.
    /// </summary>
    internal static unsafe std.pc* TrackBegin(std.fr* b, std.pc* c)
    {
        *(long*)c = *(long*)b;
        return c;
    }

    /// <summary>
    /// Releasing the vector is left entirely to hxc.
    /// </summary>
    internal static unsafe void DestroyTrackVector(std.fr* b) => Module1.hxc(b);

    /// <summary>
    /// GetAtom and DereferenceAtom read the same leading 8 bytes of the handle and return that
    /// value as the atom pointer.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.Atom* GetAtom(qualelia.CaptureCAM.Filters.mp4.NativeHandle* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.Atom**)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.Atom* DereferenceAtom(qualelia.CaptureCAM.Filters.mp4.NativeHandle* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.Atom**)b;

    internal static unsafe void DestroyAtomHandle(qualelia.CaptureCAM.Filters.mp4.NativeHandle* b) => Module1.hxd(b);

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.TrackWriter* GetTrackWriter(qualelia.CaptureCAM.Filters.mp4.fs* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.TrackWriter**)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.TrackWriter* DereferenceTrackWriter(qualelia.CaptureCAM.Filters.mp4.fs* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.TrackWriter**)b;

    internal static unsafe void DestroyTrackHandle(qualelia.CaptureCAM.Filters.mp4.fs* b) => Module1.hxf(b);

    /// <summary>
    /// A list iterator stores the node address, and the node keeps its value 16 bytes in, so the
    /// value is reached by adding 16 rather than by reading a pointer.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.pi* DereferenceChunkListIterator(std.ph* b) => (qualelia.CaptureCAM.Filters.mp4.pi*)(*(byte**)b + 16);

    /// <summary>
    /// hwo receives the list, the node address read from the list's first field, and the value to
    /// add.
    /// </summary>
    internal static unsafe void AppendChunk(std.pj* b, qualelia.CaptureCAM.Filters.mp4.pi* _Val)
    {
        Module1.hwo(b, (std.pl*)*(long*)b, _Val);
    }

    /// <summary>
    /// hwn gets the list's stored node first, and FreeChunkNode releases that node's 32-byte block
    /// only afterwards; the reverse order would hand hwn freed memory.
    /// </summary>
    internal static unsafe void DestroyChunkList(std.pj* b)
    {
        Module1.hwn((std.ps*)b, (std.pl*)*(long*)b);
        Module1.FreeChunkNode((std.ps*)b, (std.pl*)*(long*)b);
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.TypeHandler* GetTypeHandler(qualelia.CaptureCAM.Filters.mp4.ft* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.TypeHandler**)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.TypeHandler* DereferenceTypeHandler(qualelia.CaptureCAM.Filters.mp4.ft* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.TypeHandler**)b;

    internal static unsafe void DestroyTypeHandlerHandle(qualelia.CaptureCAM.Filters.mp4.ft* b) => Module1.hxo(b);

    /// <summary>
    /// Uses the same 16-byte stride as TrackAt: PtrHolder n begins 16 × n bytes after the base
    /// pointer kept in the vector's first field, with no bounds check.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* PtrHolderAt(std.fu* b, ulong _Pos)
    {
        return (qualelia.CaptureCAM.Filters.mp4.PtrHolder*)(*(byte**)b + _Pos * 16UL);
    }

    internal static unsafe void DestroyPtrHolderVector(std.fu* b) => Module1.hxr(b);

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.MediaChunk* GetMediaChunk(qualelia.CaptureCAM.Filters.mp4.pi* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.MediaChunk**)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.MediaChunk* DereferenceMediaChunk(qualelia.CaptureCAM.Filters.mp4.pi* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.MediaChunk**)b;

    internal static unsafe void DestroyChunkHandle(qualelia.CaptureCAM.Filters.mp4.pi* b) => Module1.hxs(b);

    internal static unsafe std.pk* InitSampleListUncheckedIterator(std.pk* b)
    {
        *(long*)b = 0L;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SampleIteratorNotEqual(std.pf* b, std.pf* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) == 0;

    /// <summary>
    /// The sample pointer sits 16 bytes into the node. With the 24-byte node size FreeSampleNode
    /// uses, that leaves room for exactly one 8-byte pointer.
    /// </summary>
    internal static unsafe IMediaSample** DereferenceSampleIterator(std.pe* b) => (IMediaSample**)(*(byte**)b + 16);

    /// <summary>
    /// hwv receives the list, its stored node address reinterpreted as a const-iterator value, and
    /// the address of the sample pointer to add.
    /// </summary>
    internal static unsafe void AppendSample(std.fv* b, IMediaSample** _Val)
    {
        Module1.hwv(b, (std.pf*)*(long*)b, _Val);
    }

    /// <summary>
    /// The end iterator is the node address kept in the list's first field, the same address
    /// AppendSample passes to hwv.
    /// </summary>
    internal static unsafe std.pe* SampleListEnd(std.fv* b, std.pe* c)
    {
        *(long*)c = *(long*)b;
        return c;
    }

    internal static unsafe void DestroySampleList(std.fv* b) => Module1.hxy(b);

    /// <summary>
    /// Stores the element address A_0 as given and does not record the container argument, so
    /// nothing ties the iterator to its vector.
    /// </summary>
    internal static unsafe std.pc* InitTrackIterator(
      std.pc* b,
      qualelia.CaptureCAM.Filters.mp4.fs* A_0,
      std._Container_base0* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    /// <summary>
    /// List iterators use the same single-field layout: only the node address is kept and the list
    /// pointer is ignored.
    /// </summary>
    internal static unsafe std.ph* InitChunkListIterator(
      std.ph* b,
      std.pl* A_0,
      std.pm* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.pe* InitSampleListIterator(
      std.pe* b,
      std.pn* A_0,
      std.po* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.pp* InitChunkListConstIterator(
      std.pp* b,
      std.pl* A_0,
      std.pm* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.pf* InitSampleListConstIterator(
      std.pf* b,
      std.pn* A_0,
      std.po* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.gl* ForwardStdValue(std.gl* _Val) => _Val;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* ForwardTrackHandle(qualelia.CaptureCAM.Filters.mp4.fs* _Arg) => _Arg;

    internal static unsafe std.pm* ForwardChunkListTag(std.pm* _Val) => _Val;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* ForwardPtrHolder(qualelia.CaptureCAM.Filters.mp4.PtrHolder* _Arg) => _Arg;

    internal static unsafe std.po* ForwardSampleListTag(std.po* _Val) => _Val;

    /// <summary>
    /// Exact inverse of TrackConstIteratorNotEqual; both read only the stored address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TrackConstIteratorEqual(std.pg* b, std.pg* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) != 0;

    /// <summary>
    /// Advances by one 16-byte element, matching TrackAt's stride; an iterator at base + 32 moves
    /// to base + 48, and no end check is made.
    /// </summary>
    internal static unsafe std.pg* IncrementTrackConstIterator(std.pg* b)
    {
        *(long*)b += 16L;
        return b;
    }

    /// <summary>
    /// Returns the stored element address itself, the same value DereferenceTrackIterator gives for
    /// a plain iterator.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* DereferenceTrackConstIterator(std.pg* b) => *(qualelia.CaptureCAM.Filters.mp4.fs**)b;

    internal static unsafe std.pg* InitTrackConstIterator(
      std.pg* b,
      qualelia.CaptureCAM.Filters.mp4.fs* _Parg,
      std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    internal static unsafe std.pr* GetTrackAllocator(std.fr* b) => (std.pr*)b;

    internal static unsafe std.py* InitChunkListUncheckedIterator(
      std.py* b,
      std.pl* _Pnode,
      std.pm* _Plist)
    {
        *(long*)b = (long)_Pnode;
        return b;
    }

    /// <summary>
    /// Uses the same +16 node offset as DereferenceChunkListIterator, so const and non-const
    /// iterators reach the same value slot.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.pi* DereferenceChunkListConstIterator(std.pp* b) => (qualelia.CaptureCAM.Filters.mp4.pi*)(*(byte**)b + 16);

    /// <summary>
    /// Empty bodies like this one and the Orphan and Verify helpers below do no bookkeeping, so no
    /// iterator is marked invalid through them.
    /// </summary>
    internal static unsafe void DestroyChunkListTag(std.pm* b)
    {
    }

    internal static unsafe std.ps* GetChunkAllocator(std.pj* b) => (std.ps*)b;

    /// <summary>
    /// Performs the same two steps, in the same order, as DestroyChunkList.
    /// </summary>
    internal static unsafe void TidyChunkList(std.pj* b)
    {
        Module1.hwn((std.ps*)b, (std.pl*)*(long*)b);
        Module1.FreeChunkNode((std.ps*)b, (std.pl*)*(long*)b);
    }

    internal static unsafe std.pw* GetPtrHolderAllocator(std.fu* b) => (std.pw*)b;

    internal static unsafe std.pk* InitSampleListUncheckedIterator(
      std.pk* b,
      std.pn* _Pnode,
      std.po* _Plist)
    {
        *(long*)b = (long)_Pnode;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SampleIteratorEqual(std.pf* b, std.pf* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) != 0;

    /// <summary>
    /// Uses the same +16 offset as DereferenceSampleIterator.
    /// </summary>
    internal static unsafe IMediaSample** DereferenceSampleConstIterator(std.pf* b) => (IMediaSample**)(*(byte**)b + 16);

    /// <summary>
    /// Runs hyc on the writer, then releases its 672-byte block only when bit 0 of A_0 is set: A_0
    /// = 1 destroys and frees, A_0 = 0 only destroys. The pointer is returned either way, even
    /// after its block has been handed to delete.
    /// </summary>
    internal static unsafe void* DeleteTrackWriter(
      qualelia.CaptureCAM.Filters.mp4.muxer.TrackWriter* b,
      uint A_0)
    {
        Module1.hyc(b);
        if (((int)A_0 & 1) != 0)
            Module1.delete((void*)b, 672UL);
        return (void*)b;
    }

    /// <summary>
    /// Follows the same flag rule for a 56-byte MediaChunk, with hsu run before any release.
    /// </summary>
    internal static unsafe void* DeleteMediaChunk(
      qualelia.CaptureCAM.Filters.mp4.muxer.MediaChunk* b,
      uint A_0)
    {
        Module1.hsu(b);
        if (((int)A_0 & 1) != 0)
            Module1.delete((void*)b, 56UL);
        return (void*)b;
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* MoveTrackHandle(qualelia.CaptureCAM.Filters.mp4.fs* _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.pi* ForwardChunkHandle(qualelia.CaptureCAM.Filters.mp4.pi* _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* MovePtrHolder(qualelia.CaptureCAM.Filters.mp4.PtrHolder* _Arg) => _Arg;

    internal static unsafe IMediaSample** ForwardSample(IMediaSample** _Arg) => _Arg;

    /// <summary>
    /// Copies one 8-byte node address from b into _Obj; the node itself is not touched.
    /// </summary>
    internal static unsafe void AssignChunkNodePointer(std.pl** _Obj, std.pl** b)
    {
        *(long*)_Obj = *(long*)b;
    }

    /// <summary>
    /// The allocator argument is unused; a chunk node is always 32 bytes, matching the per-node
    /// size in AllocateChunkNodes.
    /// </summary>
    internal static unsafe void FreeChunkNode(std.ps* _Al, std.pl* _Ptr)
    {
        Module1.delete((void*)_Ptr, 32UL);
    }

    internal static unsafe void AssignSampleNodePointer(std.pn** _Obj, std.pn** b)
    {
        *(long*)_Obj = *(long*)b;
    }

    /// <summary>
    /// Sample nodes are 24 bytes, the figure AllocateSampleNodes and GetSampleNodeByteSize multiply
    /// by.
    /// </summary>
    internal static unsafe void FreeSampleNode(std.qb* _Al, std.pn* _Ptr)
    {
        Module1.delete((void*)_Ptr, 24UL);
    }

    /// <summary>
    /// Forwards straight to FreeSampleNode with the same arguments.
    /// </summary>
    internal static unsafe void DeallocateSampleNode(std.qb* _Al, std.pn* _Ptr)
    {
        Module1.FreeSampleNode(_Al, _Ptr);
    }

    internal static unsafe void DestroyAllocatorProxy(std.qa* b) => Module1.ibd((std.qg*)b);

    internal static unsafe std.pr* GetTrackAllocatorFromView(std.pq* b) => (std.pr*)b;

    internal static unsafe void VerifyTrackIteratorCompat(std.pg* b, std.pg* _Right)
    {
    }

    internal static unsafe std.pr* ForwardTrackAllocator(std.pr* b) => b;

    internal static unsafe std.ps* GetChunkAllocatorFromView(std.pt* b) => (std.ps*)b;

    internal static unsafe void OrphanChunkNode(std.pm* b, std.pl* _Ptr)
    {
    }

    internal static unsafe std.pl* AllocateChunkNodes(std.ps* b, ulong _Count)
    {
        if (_Count > 576460752303423487UL)
            Module1.gny();
        ulong bytes = _Count * 32UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (std.pl*)p;
    }

    internal static unsafe std.ps* ForwardChunkAllocator(std.ps* b) => b;

    /// <summary>
    /// Equals the cap AllocateChunkNodes enforces, and ChunkAllocatorMaxSize returns the same
    /// figure.
    /// </summary>
    internal static unsafe ulong ChunkListMaxSize(std.pj* b) => 576460752303423487;

    internal static unsafe std.pw* GetPtrHolderAllocatorFromView(std.pu* b) => (std.pw*)b;

    internal static unsafe std.pw* ForwardPtrHolderAllocator(std.pw* b) => b;

    internal static unsafe void OrphanSampleNode(std.po* b, std.pn* _Ptr)
    {
    }

    internal static unsafe std.pn* AllocateSampleNodes(std.qb* b, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
            Module1.gny();
        ulong bytes = _Count * 24UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (std.pn*)p;
    }

    internal static unsafe std.qb* ForwardSampleAllocator(std.qb* b) => b;

    internal static unsafe std.qb* GetSampleAllocator(std.fv* b) => (std.qb*)b;

    /// <summary>
    /// Matches the cap checked in AllocateSampleNodes and GetSampleNodeByteSize.
    /// </summary>
    internal static unsafe ulong SampleListMaxSize(std.fv* b) => 768614336404564650;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* UnfancyTrackHandle(qualelia.CaptureCAM.Filters.mp4.fs* _Ptr) => _Ptr;

    /// <summary>
    /// Unlike AllocateTrackHandleArray, the count arrives by pointer and is read once into _Size
    /// before the cap check; the rest follows the same zero, 4096-byte and small-size split with
    /// 16-byte slots.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* AllocateTrackHandles(std.pr* _Al, ulong* _Count)
    {
        ulong _Size = *(ulong*)_Count;
        if (_Size > 1152921504606846975UL)
            Module1.gny();
        ulong bytes = _Size * 16UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (qualelia.CaptureCAM.Filters.mp4.fs*)p;
    }

    /// <summary>
    /// Reads the element address out of the iterator slot; GetTrackHandleIterator and
    /// UnwrapTrackHandleIterator return the same value.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* GetTrackHandleIterator(qualelia.CaptureCAM.Filters.mp4.fs** _It) => *_It;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* UnwrapTrackHandleIterator(qualelia.CaptureCAM.Filters.mp4.fs** _It) => *_It;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.pi* AddressOfChunkHandle(qualelia.CaptureCAM.Filters.mp4.pi* _Val) => _Val;

    /// <summary>
    /// The allocator argument is ignored; cleanup is hxs, the call DeleteChunkHandle makes before
    /// its optional free.
    /// </summary>
    internal static unsafe void DestroyChunkHandleAt(std.ps* __unnamed000, qualelia.CaptureCAM.Filters.mp4.pi* _Ptr) => Module1.hxs(_Ptr);

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* UnfancyPtrHolder(qualelia.CaptureCAM.Filters.mp4.PtrHolder* _Ptr) => _Ptr;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* AllocatePtrHolders(std.pw* _Al, ulong* _Count)
    {
        ulong _Size = *(ulong*)_Count;
        if (_Size > 1152921504606846975UL)
            Module1.gny();
        ulong bytes = _Size * 16UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (qualelia.CaptureCAM.Filters.mp4.PtrHolder*)p;
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* GetPtrHolderIterator(qualelia.CaptureCAM.Filters.mp4.PtrHolder** _It) => *_It;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* UnwrapPtrHolderIterator(qualelia.CaptureCAM.Filters.mp4.PtrHolder** _It) => *_It;

    internal static unsafe IMediaSample** AddressOfSample(IMediaSample** _Val) => _Val;

    /// <summary>
    /// Stores the sample pointer by copying its 8 bytes; no AddRef is issued on the IMediaSample.
    /// </summary>
    internal static unsafe void ConstructSample(std.qb* __unnamed000, IMediaSample** _Ptr, IMediaSample** b)
    {
        *(long*)_Ptr = *(long*)b;
    }

    /// <summary>
    /// Cleanup is hxf, as in DeleteTrackHandle.
    /// </summary>
    internal static unsafe void DestroyTrackHandleAt(std.pr* __unnamed000, qualelia.CaptureCAM.Filters.mp4.fs* _Ptr) => Module1.hxf(_Ptr);

    internal static unsafe std.pl** ForwardChunkNodePointer(std.pl** _Val) => _Val;

    internal static unsafe std.pl** AddressOfChunkNodePointer(std.pl** _Arg) => _Arg;

    internal static unsafe void DestroyChunkNodePointer(std.pl** _Obj)
    {
    }

    /// <summary>
    /// Cleanup is hcp, as in DeletePtrHolder.
    /// </summary>
    internal static unsafe void DestroyPtrHolderAt(std.pw* __unnamed000, qualelia.CaptureCAM.Filters.mp4.PtrHolder* _Ptr) => Module1.hcp(_Ptr);

    internal static unsafe std.pn** ForwardSampleNodePointer(std.pn** _Val) => _Val;

    internal static unsafe std.pn** AddressOfSampleNodePointer(std.pn** _Arg) => _Arg;

    internal static unsafe void DestroySampleNodePointer(std.pn** _Obj)
    {
    }

    /// <summary>
    /// The body is empty, so removing a sample slot does not Release the IMediaSample it points to.
    /// </summary>
    internal static unsafe void DestroySample(std.qb* __unnamed000, IMediaSample** _Ptr)
    {
    }

    internal static unsafe void ConstructSampleNodePointer(std.pn** _Obj, std.pn** b)
    {
        *(long*)_Obj = *(long*)b;
    }

    internal static unsafe void ConstructChunkNodePointer(std.pl** _Obj, std.pl** b)
    {
        *(long*)_Obj = *(long*)b;
    }

    /// <summary>
    /// Byte count for _Count sample nodes, with the same cap check as AllocateSampleNodes; for
    /// example, 5 gives 120.
    /// </summary>
    internal static ulong GetSampleNodeByteSize(ulong _Count)
    {
        if (_Count > 768614336404564650UL)
            Module1.gny();
        return _Count * 24UL;
    }

    internal static unsafe void OrphanTrackRange(
      std.fr* b,
      qualelia.CaptureCAM.Filters.mp4.fs* A_0,
      qualelia.CaptureCAM.Filters.mp4.fs* A_1)
    {
    }

    /// <summary>
    /// The track vector, TrackAllocatorMaxSize and both track-handle allocators all use
    /// 1152921504606846975, the 16-byte slot cap.
    /// </summary>
    internal static unsafe ulong TrackVectorMaxSize(std.fr* b) => 1152921504606846975;

    internal static unsafe ulong ChunkAllocatorMaxSize(std.ps* A_0) => 576460752303423487;

    internal static unsafe std.ps* ChunkListAllocator(std.pj* b) => (std.ps*)b;

    internal static unsafe void OrphanPtrHolderRange(
      std.fu* b,
      qualelia.CaptureCAM.Filters.mp4.PtrHolder* A_0,
      qualelia.CaptureCAM.Filters.mp4.PtrHolder* A_1)
    {
    }

    internal static unsafe ulong PtrHolderVectorMaxSize(std.fu* b) => 1152921504606846975;

    internal static unsafe std.qb* GetSampleAllocatorFromView(std.px* b) => (std.qb*)b;

    internal static unsafe ulong SampleAllocatorMaxSize(std.qb* A_0) => 768614336404564650;

    internal static unsafe std.qb* SampleListAllocator(std.fv* b) => (std.qb*)b;

    /// <summary>
    /// fs, pi and PtrHolder handles each occupy 16 bytes. Each delete helper below runs its own
    /// cleanup call and frees those 16 bytes only when bit 0 of A_0 is set.
    /// </summary>
    internal static unsafe void* DeleteChunkHandle(qualelia.CaptureCAM.Filters.mp4.pi* b, uint A_0)
    {
        Module1.hxs(b);
        if (((int)A_0 & 1) != 0)
            Module1.delete((void*)b, 16UL);
        return (void*)b;
    }

    internal static unsafe void* DeleteTrackHandle(qualelia.CaptureCAM.Filters.mp4.fs* b, uint A_0)
    {
        Module1.hxf(b);
        if (((int)A_0 & 1) != 0)
            Module1.delete((void*)b, 16UL);
        return (void*)b;
    }

    internal static unsafe void* DeletePtrHolder(qualelia.CaptureCAM.Filters.mp4.PtrHolder* b, uint A_0)
    {
        Module1.hcp(b);
        if (((int)A_0 & 1) != 0)
            Module1.delete((void*)b, 16UL);
        return (void*)b;
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs** AddressOfTrackHandlePointer(qualelia.CaptureCAM.Filters.mp4.fs** _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder** AddressOfPtrHolderPointer(qualelia.CaptureCAM.Filters.mp4.PtrHolder** _Arg) => _Arg;

    internal static unsafe std.pn** MoveSampleNodePointer(std.pn** _Arg) => _Arg;

    internal static unsafe std.pl** MoveChunkNodePointer(std.pl** _Arg) => _Arg;

    internal static unsafe ulong TrackAllocatorMaxSize(std.pr* A_0) => 1152921504606846975;

    internal static unsafe std.pr* TrackVectorAllocator(std.fr* b) => (std.pr*)b;

    /// <summary>
    /// Same as AllocateTrackHandles, except that the count is passed by value.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* AllocateTrackHandleArray(std.pr* b, ulong _Count)
    {
        if (_Count > 1152921504606846975UL)
            Module1.gny();
        ulong bytes = _Count * 16UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (qualelia.CaptureCAM.Filters.mp4.fs*)p;
    }

    internal static unsafe std.ps* ChunkAllocatorFromView(std.pt* b) => (std.ps*)b;

    internal static unsafe ulong PtrHolderAllocatorMaxSize(std.pw* A_0) => 1152921504606846975;

    internal static unsafe std.pw* PtrHolderVectorAllocator(std.fu* b) => (std.pw*)b;

    /// <summary>
    /// Follows the same allocation path with the count by value, matching AllocatePtrHolders.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* AllocatePtrHolderArray(std.pw* b, ulong _Count)
    {
        if (_Count > 1152921504606846975UL)
            Module1.gny();
        ulong bytes = _Count * 16UL;
        void* p;
        if (bytes == 0UL)
        {
            p = null;
        }
        else if (bytes >= 4096UL)
        {
            p = Module1.gnz(bytes);
        }
        else
        {
            p = Module1.@new(bytes);
        }
        return (qualelia.CaptureCAM.Filters.mp4.PtrHolder*)p;
    }

    internal static unsafe std.qb* SampleAllocatorFromView(std.px* b) => (std.qb*)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.fs* AddressOfTrackHandle(qualelia.CaptureCAM.Filters.mp4.fs* _Arg) => _Arg;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.PtrHolder* AddressOfPtrHolder(qualelia.CaptureCAM.Filters.mp4.PtrHolder* _Arg) => _Arg;

    internal static unsafe std.pr* TrackAllocatorFromView(std.pq* b) => (std.pr*)b;

    internal static unsafe std.pw* PtrHolderAllocatorFromView(std.pu* b) => (std.pw*)b;

    /// <summary>
    /// Matching delete for the placement form: it releases nothing, since placement construction
    /// obtained no memory.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, ac.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Same as the other PlacementNew, differing only in the namespace of the tag type.
    /// </summary>
    internal static unsafe void* PlacementNew(
      ulong __unnamed000,
      void* _Where,
      ac.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// AddRef and Release on an input are forwarded to kin and kim on the object viewed as
    /// CUnknown, and the returned count comes from those calls.
    /// </summary>
    internal static unsafe uint AddRefInput(qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput* b) => Module1.kin((CUnknown*)b);

    internal static unsafe uint ReleaseInput(qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput* b) => Module1.kim((CUnknown*)b);

    internal static unsafe CUnknown* CreateMpeg4Mux(IUnknown* pUnk, int* phr)
    {
        qualelia.CaptureCAM.Filters.mp4.muxer.Mpeg4Mux* obj = (qualelia.CaptureCAM.Filters.mp4.muxer.Mpeg4Mux*)Module1.@new(280UL);
        // flag becomes true only after idr returns normally; if idr exits by an exception, the
        // finally block sees false and hands the 280-byte block to delete.
        bool flag = false;
        qualelia.CaptureCAM.Filters.mp4.muxer.Mpeg4Mux* mpeg4Mux;
        try
        {
            if (obj != null)
            {
                mpeg4Mux = Module1.idr(obj, phr);
                flag = true;
            }
            else
            {
                mpeg4Mux = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
                Module1.delete((void*)obj, 280UL);
        }
        return (CUnknown*)mpeg4Mux;
    }

    internal static unsafe IMediaSeeking* GetMediaSeeking(IMediaSeeking* b) => b;

    /// <summary>
    /// Uses the same isk test as CheckInputMediaType, so the filter-level and pin-level checks give
    /// the same answer for any media type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanMuxType(qualelia.CaptureCAM.Filters.mp4.muxer.Mpeg4Mux* b, CMediaType* pmt) => Module1.isk(pmt);

    /// <summary>
    /// The default PointerHolder, SampleHolder and StreamHolder each write zero into their first 8
    /// bytes.
    /// </summary>
    internal static unsafe PointerHolder* InitPointerHolder(PointerHolder* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe IAMStreamControl* GetStreamControl(IAMStreamControl* b) => b;

    /// <summary>
    /// isk alone decides: a true result gives 0, a false one gives the fixed code -2147220950, and
    /// b is never consulted.
    /// </summary>
    internal static unsafe int CheckInputMediaType(qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput* b, CMediaType* pmt) => !Module1.isk(pmt) ? -2147220950 : 0;

    /// <summary>
    /// Returns the constant 262403 for every position and leaves pmt untouched.
    /// </summary>
    internal static unsafe int GetInputMediaType(
      qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput* b,
      int iPosition,
      CMediaType* pmt)
    {
        return 262403;
    }

    internal static unsafe SampleHolder* InitSampleHolder(SampleHolder* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe int InputNoOp(qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput* b) => 0;

    /// <summary>
    /// The first field of ALLOCATOR_PROPERTIES is the buffer count; it is raised to at least 50 and
    /// never lowered, so 8 becomes 50 while 64 is kept. The other fields are left as the caller set
    /// them.
    /// </summary>
    internal static unsafe int SetMinimumBufferCount(
      qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput* b,
      _AllocatorProperties* pProps)
    {
        if (*(int*)pProps < 50)
            *(int*)pProps = 50;
        return 0;
    }

    internal static unsafe StreamHolder* InitStreamHolder(StreamHolder* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe void DestroyOutputPin(CBaseOutputPin* b) => Module1.khw((CBasePin*)b);

    internal static unsafe long GetOutputOffset(qualelia.CaptureCAM.Filters.mp4.muxer.MuxOutput* b) => 0;

    /// <summary>
    /// The holder is zeroed before iip runs, so its slot has a defined value first. Negative
    /// results other than -2147467262 go to _com_issue_error, while that code and any non-negative
    /// result return normally.
    /// </summary>
    internal static unsafe PointerHolder* InitPointerHolder(PointerHolder* b, qualelia.CaptureCAM.Filters.mp4.muxer.MuxAllocator* p)
    {
        *(long*)b = 0L;
        int errorCode = Module1.iip(b, p);
        if (errorCode < 0 && errorCode != -2147467262)
            Module1._com_issue_error(errorCode);
        return b;
    }

    /// <summary>
    /// Applies the same zero-then-check rule with iiq and an IPin.
    /// </summary>
    internal static unsafe StreamHolder* InitStreamHolder(StreamHolder* b, IPin* p)
    {
        *(long*)b = 0L;
        int errorCode = Module1.iiq(b, p);
        if (errorCode < 0 && errorCode != -2147467262)
            Module1._com_issue_error(errorCode);
        return b;
    }

    /// <summary>
    /// Applies the same rule again with iir.
    /// </summary>
    internal static unsafe SeekingHolder* InitSeekingHolder(SeekingHolder* b, IPin* p)
    {
        *(long*)b = 0L;
        int errorCode = Module1.iir(b, p);
        if (errorCode < 0 && errorCode != -2147467262)
            Module1._com_issue_error(errorCode);
        return b;
    }

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.MovieWriter* GetMovieWriter(qualelia.CaptureCAM.Filters.mp4.qu* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.MovieWriter**)b;

    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.MovieWriter* DereferenceMovieWriter(qualelia.CaptureCAM.Filters.mp4.qu* b) => *(qualelia.CaptureCAM.Filters.mp4.muxer.MovieWriter**)b;

    internal static unsafe void DestroyMovieWriterHandle(qualelia.CaptureCAM.Filters.mp4.qu* b) => Module1.ijc(b);

    /// <summary>
    /// The input vector's first field points at an array of MuxInput pointers, and element n is 8 ×
    /// n bytes further on through MuxInput** arithmetic; no bounds check is made.
    /// </summary>
    internal static unsafe qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput** InputAt(std.InputAllocatorBase* b, ulong _Pos)
    {
        return *(qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput***)b + _Pos;
    }

    /// <summary>
    /// Appending and destroying the input vector are handed to iiu and ijg with the vector
    /// unchanged.
    /// </summary>
    internal static unsafe void AppendInput(std.InputAllocatorBase* b, qualelia.CaptureCAM.Filters.mp4.muxer.MuxInput** _Val) => Module1.iiu(b, _Val);

    internal static unsafe void DestroyInputVector(std.InputAllocatorBase* b) => Module1.ijg(b);

    /// <summary>
    /// Compares the first 8 bytes of each handle and is true only when they differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorHandleNotEqual(std.IteratorHandle* b, std.IteratorHandle* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) == 0;
}
