/*
 * Static helpers for the capture muxer and video renderer that work on raw native memory through
 * pointer casts, reading or writing each holder, iterator, node or slot as a single 64-bit word.
 * Holder getters read that word and call _com_issue_error with a fixed code when it is zero, so
 * callers get either a usable pointer or the error path. Every allocation helper follows one
 * pattern: it rejects counts whose byte size would overflow 64 bits, returns null for zero bytes,
 * and sends blocks of 4096 bytes or more to gnz and smaller ones to @new. The matching free
 * helpers pass the element size to delete. Codec handler getters and renderer range getters return
 * fixed constants, and two bit readers turn code numbers from iog into signed values.
 */
using System;
using System.Runtime.InteropServices;

using @unsigned = System.UInt32;
using ATL;
using qualelia.CaptureCAM.Filters.mp4;
using qualelia.CaptureCAM.Filters.mp4.muxer;
using qualelia.CaptureCAM.Renderer;

internal partial class Module1
{
    /// <summary>
    /// Compares only the first 64-bit word of each handle, so two handles are equal exactly when
    /// they hold the same node address; nothing else in the handles is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualPointer(std.IteratorHandle* self, std.IteratorHandle* _Right)
    {
        return *(long*)(void**)self == *(long*)(void**)_Right;
    }

    /// <summary>
    /// Adds 16 to the node address stored in the holder. Nodes are 24 bytes (see AllocateNodes and
    /// FreeNodeBlock), so the returned slot is the node's last 8-byte field, after the first 16
    /// bytes.
    /// </summary>
    internal static unsafe IMediaSeeking** GetValueSlot(std.NodeHolder* self)
    {
        return (IMediaSeeking**)(*(long*)self + 16L);
    }

    /// <summary>
    /// Copies the allocator's 8-byte word into result and returns result, so the call can be used
    /// inside a larger expression.
    /// </summary>
    internal static unsafe std.NodeHolder* CopyPointer(std.NodeAllocator* self, std.NodeHolder* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void ResetHolder(std.NodeAllocator* self)
    {
        ijl(self);
    }

    internal static unsafe void AssignHolder(std.NodeAllocator* self, IMediaSeeking** _Val)
    {
        iiz(self, *(long*)self, _Val);
    }

    internal static unsafe void AssignBlackFrame(std.BlackFrameContainer* self, qualeliaBlackFrame** _Val)
    {
        ijb(self, _Val);
    }

    /// <summary>
    /// Any nonzero address counts as a value; there is no check that it points to a live object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(PointerHolder* self)
    {
        return *(long*)self != 0;
    }

    /// <summary>
    /// Reads the stored address and returns it cast when nonzero. When it is zero, _com_issue_error
    /// is called with -2147467261, and the trailing null return is reached only if that call
    /// returns. GetNonNullSeeking, GetNonNullSample and GetNonNullStream follow the same steps.
    /// </summary>
    internal static unsafe IMemAllocator* GetNonNullAllocator(PointerHolder* self)
    {
        void* pointer;
        IntPtr address;

        address = new IntPtr(*(long*)self);

        void* value = address.ToPointer();
        pointer = value;

        if (pointer != null)
        {
            return (IMemAllocator*)pointer;

        }

        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// A nonzero second argument triggers the same _com_issue_error call before the test. With 0,
    /// the method only reports whether the holder's word is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPointerChecked(SeekingHolder* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        return *(long*)self != 0;
    }

    internal static unsafe IMediaSeeking* GetNonNullSeeking(SeekingHolder* self)
    {
        void* pointer;
        IntPtr address;

        address = new IntPtr(*(long*)self);

        void* value = address.ToPointer();
        pointer = value;

        if (pointer != null)
        {
            return (IMediaSeeking*)pointer;
        }

        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Hands the stored pointer to the caller and zeroes the holder, so the holder no longer refers
    /// to the object. A second call returns null.
    /// </summary>
    internal static unsafe IMediaSeeking* ReleasePointer(SeekingHolder* self)
    {
        long pointer;

        pointer = *(long*)self;
        *(long*)self = 0L;
        return (IMediaSeeking*)pointer;
    }

    internal static unsafe IMediaSample* GetNonNullSample(SampleHolder* self)
    {
        void* pointer;
        IntPtr address;

        address = new IntPtr(*(long*)self);

        void* value = address.ToPointer();

        pointer = value;

        if (pointer != null)
        {
            return (IMediaSample*)pointer;
        }

        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Unlike GetNonNullSample, this performs no zero check, so an empty holder yields null without
    /// any error call.
    /// </summary>
    internal static unsafe IMediaSample* GetSampleSlot(SampleHolder* self)
    {
        return (IMediaSample*)(*(long*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasStreamChecked(StreamHolder* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)self != 0L;
    }

    /// <summary>
    /// This is the inverse of HasStreamChecked and has the same nonzero-argument error call: it
    /// returns true only when the stored word is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStreamNullChecked(StreamHolder* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(long*)self == 0L;
    }

    internal static unsafe IStream* GetNonNullStream(StreamHolder* self)
    {
        void* pointer;
        IntPtr address;

        address = new IntPtr(*(long*)self);

        void* value = address.ToPointer();

        pointer = value;

        if (pointer != null)
        {
            return (IStream*)pointer;
        }

        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Stores only the node address in the holder's first word. The list argument is not read.
    /// InitIterator and InitNodeHolder work the same way.
    /// </summary>
    internal static unsafe std.NodeHolder* InitHolder(std.NodeHolder* self, std.Node* node, std.NodeList* list)
    {
        *(long*)self = (long)node;
        return self;
    }

    internal static unsafe std.IteratorHandle* InitIterator(std.IteratorHandle* self, std.Node* node, std.NodeList* list)
    {
        *(long*)self = (long)node;
        return self;
    }

    /// <summary>
    /// Returns its argument unchanged. The other PassThrough, Forward and As helpers below do the
    /// same, some after a pointer cast.
    /// </summary>
    internal static unsafe MuxInput** PassThroughInputSlot(MuxInput** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Has an empty body, so calling it leaves the array and its contents untouched.
    /// </summary>
    internal static unsafe void ReleaseInputs(std.InputAllocator* allocator, MuxInput** _Ptr)
    {
    }

    internal static unsafe std.NodeList* ForwardListNode(std.NodeList* _Val)
    {
        return _Val;
    }

    internal static unsafe IMediaSeeking** ForwardSeekingSlot(IMediaSeeking** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.InputAllocator* AsAllocatorBase(std.InputAllocatorBase* self)
    {
        return (std.InputAllocator*)self;
    }

    internal static unsafe void DestroyInputRange(std.InputAllocatorBase* self, MuxInput** first, MuxInput** last)
    {
    }

    internal static unsafe std.NodeIteratorHolder* InitNodeHolder(std.NodeIteratorHolder* self, std.Node* _Pnode, std.NodeList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe IMediaSeeking** GetHeadSlot(std.IteratorHandle* self)
    {
        return (IMediaSeeking**)(*(long*)self + 16L);
    }

    internal static unsafe MuxInput** PassThroughInputPtr(MuxInput** _Arg)
    {
        return _Arg;
    }

    internal static unsafe IMediaSeeking** PassThroughSeekingPtr(IMediaSeeking** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseInputRange(MuxInput** _First, MuxInput** _Last, std.InputAllocator* _Al)
    {
    }

    /// <summary>
    /// Copies one 8-byte node address from source into _Obj; the node itself is not copied.
    /// </summary>
    internal static unsafe void CopyNodePointer(std.Node** _Obj, std.Node** source)
    {
        *(long*)_Obj = (long)(*(long*)source);
    }

    /// <summary>
    /// Frees with the 24-byte size that AllocateNodes uses per element, so one call covers a single
    /// node.
    /// </summary>
    internal static unsafe void FreeNodeBlock(std.NodeStorage* _Al, std.Node* _Ptr)
    {
        delete(_Ptr, 24L);
    }

    internal static unsafe void DestroyRegistry(std.Registry2* self)
    {
        ill((std.RegistryEntry*)self);
    }

    internal static unsafe std.InputAllocator* AsAllocatorProxy(std.ProxyAllocator* self)
    {
        return (std.InputAllocator*)self;
    }

    internal static unsafe std.InputAllocator* PassThroughAllocator(std.InputAllocator* self)
    {
        return self;
    }

    internal static unsafe std.Node* AllocateNodes(std.NodeStorage* self, ulong _Count)
    {
        UInt64 byteCount;
        void* memory;

        if (_Count > 768614336404564650UL)
        {
            gny();
        }

        byteCount = _Count * 24UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (std.Node*)memory;
    }

    internal static unsafe std.NodeStorage* PassThroughNodeAllocator(std.NodeStorage* self)
    {
        return self;
    }

    internal static unsafe std.NodeStorage* AsNodeAllocator(std.NodeAllocator* self)
    {
        return (std.NodeStorage*)self;
    }

    /// <summary>
    /// Returns the same per-24-byte limit that AllocateNodes checks, so a count within this maximum
    /// never reaches gny.
    /// </summary>
    internal static unsafe UInt64 GetNodeMaxCount(std.NodeAllocator* self)
    {
        return 768614336404564650UL;
    }

    internal static unsafe void CopyInputPointer(MuxInput** _Obj, MuxInput** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe MuxInput** AllocateInputArray(std.InputAllocator* _Al, ulong* _Count)
    {
        UInt64 byteCount;
        void* memory;

        UInt64 count = (ulong)(*(long*)_Count);

        if (count > 2305843009213693951UL)
        {
            gny();
        }

        byteCount = count * 8UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (MuxInput**)memory;
    }

    internal static unsafe void CopyInputSlot(std.InputAllocator* allocator, MuxInput** _Ptr, MuxInput** source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    internal static unsafe MuxInput** GetIteratorTarget(MuxInput*** _It)
    {
        return (MuxInput**)(*(long*)_It);
    }

    internal static unsafe IMediaSeeking** ForwardSeekingHandle(IMediaSeeking** _Val)
    {
        return _Val;
    }

    internal static unsafe void CopySeekingSlot(std.NodeStorage* allocator, IMediaSeeking** _Ptr, IMediaSeeking** source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    internal static unsafe void CopyBlackFrameSlot(qualeliaBlackFrame** _Obj, qualeliaBlackFrame** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe std.Node** PassThroughNodeSlot(std.Node** _Val)
    {
        return _Val;
    }

    internal static unsafe std.Node** ForwardNodeSlot(std.Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void FreeNodeStorage(std.NodeStorage* _Al, std.Node* _Ptr)
    {
        FreeNodeBlock(_Al, _Ptr);
    }

    internal static unsafe void DestroyNodeSlot(std.Node** _Obj)
    {
    }

    internal static unsafe void CopyNodeSlot(std.Node** _Obj, std.Node** source)
    {
        *(long*)_Obj = *(long*)source;
    }

    internal static unsafe void DestroySeekingSlot(std.NodeStorage* allocator, IMediaSeeking** _Ptr)
    {
    }

    /// <summary>
    /// Matches the 8-byte-entry limit checked by AllocateInputArray and AllocateInputs.
    /// </summary>
    internal static unsafe UInt64 GetInputMaxCount(std.InputAllocatorBase* self)
    {
        return 2305843009213693951UL;
    }

    internal static unsafe std.NodeStorage* AsNodeStorage(std.NodeAllocatorRef* self)
    {
        return (std.NodeStorage*)self;
    }

    internal static unsafe UInt64 GetNodeMaxCountFromStorage(std.NodeStorage* storage)
    {
        return 768614336404564650UL;
    }

    internal static unsafe std.NodeStorage* AsNodeAllocatorRef(std.NodeAllocator* self)
    {
        return (std.NodeStorage*)self;
    }

    internal static unsafe MuxInput** PassThroughInputHandle(MuxInput** _Val)
    {
        return _Val;
    }

    internal static unsafe MuxInput** ForwardInputArg(MuxInput** _Arg)
    {
        return _Arg;
    }

    internal static unsafe MuxInput** ReadInputPointer(MuxInput*** _Val)
    {
        return (MuxInput**)(*(long*)_Val);
    }

    internal static unsafe std.Node** ForwardNodeArg(std.Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyRegistryItem(std.RegistryItem* self)
    {
    }

    internal static unsafe UInt64 GetInputAllocatorMax(std.InputAllocator* allocator)
    {
        return 2305843009213693951UL;
    }

    internal static unsafe std.InputAllocator* AsAllocatorRef(std.InputAllocatorBase* self)
    {
        return (std.InputAllocator*)self;
    }

    /// <summary>
    /// Same steps as AllocateInputArray, but the count is passed by value.
    /// </summary>
    internal static unsafe MuxInput** AllocateInputs(std.InputAllocator* self, ulong _Count)
    {
        UInt64 byteCount;
        void* memory;

        if (_Count > 2305843009213693951UL)
        {
            gny();
        }

        byteCount = _Count * 8UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (MuxInput**)memory;
    }

    internal static unsafe std.NodeStorage* AsNodeRef(std.NodeAllocatorRef* self)
    {
        return (std.NodeStorage*)self;
    }

    internal static unsafe MuxInput*** PassThroughInputIterator(MuxInput*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe MuxInput** ForwardInputHandle(MuxInput** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyInputHandle(std.InputAllocator* allocator, MuxInput** _Ptr, MuxInput** source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    internal static unsafe std.InputAllocator* AsProxyAllocator(std.ProxyAllocator* self)
    {
        return (std.InputAllocator*)self;
    }

    internal static unsafe _GUID* AsMediaTypeGuid(CMediaType* self)
    {
        return (_GUID*)self;
    }

    internal static unsafe IUnknown* PassThroughUnknown(IUnknown* self)
    {
        return self;
    }

    /// <summary>
    /// Maps the unsigned code number k from iog to a signed value: odd k gives (k+1)/2 and even k
    /// gives its negation. For example, 0→0, 1→1, 2→-1, 3→2, 4→-2.
    /// </summary>
    internal static unsafe int ReadSignedExpGolomb(NALUnit* self)
    {
        int value;
        uint codeNum = iog(self);

        value = (int)((codeNum + 1u) >> 1);

        if ((byte)(codeNum & 1) == 0)
        {
            value = -value;
        }
        return value;
    }

    /// <summary>
    /// Reads up to size signed deltas with the same mapping as ReadSignedExpGolomb, updating a
    /// running scale that starts at 8. The computed scales are not stored, so the only lasting
    /// effect is how far the reader advances.
    /// </summary>
    internal static unsafe void SkipNalPayload(int size, NALUnit* pnalu)
    {
        int nextScale;
        int deltaScale;
        int index;
        int lastScale = 8;
        nextScale = 8;
        index = 0;

        if (size >= 1)
        {
            do
            {
                if (nextScale != 0)
                {
                    uint codeNum = iog(pnalu);
                    deltaScale = (int)((codeNum + 1u) >> 1);

                    if ((byte)(codeNum & 1) == 0)
                    {
                        deltaScale = -deltaScale;
                    }

                    // Adding 256 keeps the sum non-negative before %, because C# % keeps the sign
                    // of the dividend. For example, lastScale 8 with delta -10 gives 254 rather
                    // than -2, and lastScale 8 with delta 2 gives 10.
                    nextScale = deltaScale + lastScale + 256;
                    nextScale %= 256;
                }

                // A zero nextScale leaves lastScale unchanged, and because the read above is
                // skipped while nextScale is 0, no further bits are consumed for the rest of the
                // loop.
                if (nextScale != 0)
                {
                    lastScale = nextScale;
                }

                ++index;

            }
            while (index < size);
        }
    }

    /// <summary>
    /// Returns false for every handler without reading self.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCompressedSample(TypeHandler* self)
    {
        return false;
    }

    /// <summary>
    /// Returns false without touching pSample or using tNewStart, so callers must treat the start
    /// time as unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryAdjustSampleStart(TypeHandler* self, IMediaSample* pSample, long tNewStart)
    {
        return false;
    }

    /// <summary>
    /// Reinterprets the first 4 bytes as a signed int, then as unsigned, so a stored -1 comes back
    /// as 4294967295. The SPS and VPS getters below do the same.
    /// </summary>
    internal static unsafe @unsigned GetProfileTierLevelValue(ProfileTierLevelH265* self)
    {
        return (uint)(*(int*)self);
    }

    internal static unsafe @unsigned GetSeqParamSetValue(SeqParamSetH265* self)
    {
        return (uint)(*(int*)self);
    }

    internal static unsafe @unsigned GetVideoParamSetValue(VideoParamSetH265* self)
    {
        return (uint)(*(int*)self);
    }

    /// <summary>
    /// The DivX, H.264, HEVC and HMI handlers return the same FourCC constant, and none of them
    /// reads self.
    /// </summary>
    internal static unsafe @unsigned GetDivxCodecFourCC(DivxHandler* self)
    {
        return 1986618469u;
    }

    /// <summary>
    /// Has an empty body, so the atom is neither read nor advanced. The other Read…Atom handlers
    /// below are also empty.
    /// </summary>
    internal static unsafe void ReadDivxAtom(DivxHandler* self, Atom* patm)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDivxKeyFrameRequired(DivxHandler* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDivxCodecPrivateData(DivxHandler* self)
    {
        return false;
    }

    /// <summary>
    /// The DivX, H.264, HEVC and HMI handlers all report 30 here and a time scale of 90000. Taken
    /// together, one frame at these values spans 90000 / 30 = 3000 time-scale units.
    /// </summary>
    internal static unsafe int GetDivxFrameRate(DivxHandler* self)
    {
        return 30;
    }

    internal static unsafe int GetDivxTimeScale(DivxHandler* self)
    {
        return 90000;
    }

    internal static unsafe @unsigned GetH264CodecFourCC(H264Handler* self)
    {
        return 1986618469u;
    }

    internal static unsafe void ReadH264Atom(H264Handler* self, Atom* patm)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsH264KeyFrameRequired(H264Handler* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasH264CodecPrivateData(H264Handler* self)
    {
        return false;
    }

    internal static unsafe int GetH264FrameRate(H264Handler* self)
    {
        return 30;
    }

    internal static unsafe int GetH264TimeScale(H264Handler* self)
    {
        return 90000;
    }

    internal static unsafe @unsigned GetHevcCodecFourCC(HEVCByteStreamHandler* self)
    {
        return 1986618469u;
    }

    internal static unsafe void ReadHevcAtom(HEVCByteStreamHandler* self, Atom* patm)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHevcKeyFrameRequired(HEVCByteStreamHandler* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasHevcCodecPrivateData(HEVCByteStreamHandler* self)
    {
        return false;
    }

    internal static unsafe int GetHevcFrameRate(HEVCByteStreamHandler* self)
    {
        return 30;
    }

    internal static unsafe int GetHevcTimeScale(HEVCByteStreamHandler* self)
    {
        return 90000;
    }

    /// <summary>
    /// The AAC and Wave handlers share this FourCC, which differs from the one the video handlers
    /// return.
    /// </summary>
    internal static unsafe @unsigned GetAacAudioFourCC(AACHandler* self)
    {
        return 1936684398u;
    }

    internal static unsafe void ReadAacAtom(AACHandler* self, Atom* patm)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasAacCodecPrivateData(AACHandler* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAacKeyFrameRequired(AACHandler* self)
    {
        return true;
    }

    /// <summary>
    /// The AAC and Wave handlers report 50 as the rate hint and 0 for both skip and pre-roll
    /// samples.
    /// </summary>
    internal static unsafe int GetAacFrameRateHint(AACHandler* self)
    {
        return 50;
    }

    internal static unsafe int GetAacSkipSamples(AACHandler* self)
    {
        return 0;
    }

    internal static unsafe int GetAacPreRollSamples(AACHandler* self)
    {
        return 0;
    }

    internal static unsafe @unsigned GetHmiCodecFourCC(qualeliaHMICamHandler* self)
    {
        return 1986618469u;
    }

    internal static unsafe void ReadHmiAtom(qualeliaHMICamHandler* self, Atom* patm)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHmiKeyFrameRequired(qualeliaHMICamHandler* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasHmiCodecPrivateData(qualeliaHMICamHandler* self)
    {
        return false;
    }

    internal static unsafe int GetHmiFrameRate(qualeliaHMICamHandler* self)
    {
        return 30;
    }

    internal static unsafe int GetHmiTimeScale(qualeliaHMICamHandler* self)
    {
        return 90000;
    }

    internal static unsafe @unsigned GetWaveAudioFourCC(WaveHandler* self)
    {
        return 1936684398u;
    }

    internal static unsafe void ReadWaveAtom(WaveHandler* self, Atom* patm)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasWaveCodecPrivateData(WaveHandler* self)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWaveKeyFrameRequired(WaveHandler* self)
    {
        return true;
    }

    internal static unsafe int GetWaveFrameRateHint(WaveHandler* self)
    {
        return 50;
    }

    internal static unsafe int GetWaveSkipSamples(WaveHandler* self)
    {
        return 0;
    }

    internal static unsafe int GetWavePreRollSamples(WaveHandler* self)
    {
        return 0;
    }

    /// <summary>
    /// Forwards to the Win32 GetObjectW call and returns its result, which is the number of bytes
    /// written to pv, or 0 on failure.
    /// </summary>
    internal static unsafe int GetObject(void* h, int c, void* pv)
    {
        return GetObjectW(h, c, pv);
    }

    internal static unsafe void ReleaseConversionHelper(CD3DConversionHelper* self)
    {
        iuk(self);
    }

    internal static unsafe void ResetShaderResourceDesc(CD3D11_SHADER_RESOURCE_VIEW_DESC* self)
    {
    }

    /// <summary>
    /// Runs ReleaseConversionHelper first, then frees the 144-byte object only when bit 0 of flags
    /// is set. The returned self must not be dereferenced after a freeing call.
    /// </summary>
    internal static unsafe void* DestroyConversionHelper(CD3DConversionHelper* self, uint flags)
    {
        ReleaseConversionHelper(self);
        if ((flags & 1) != 0u)
        {
            delete(self, 144L);
        }

        return self;
    }

    internal static unsafe void ResetRenderTargetDesc(CD3D11_RENDER_TARGET_VIEW_DESC* self)
    {
    }

    /// <summary>
    /// A nonzero first field counts as attached; IsOverlayRendererAttached applies the same test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMaskRendererAttached(CD3DMaskRenderer* self)
    {
        return *(long*)self != 0;
    }

    internal static unsafe void ReleaseOverlayRenderer(CD3DOverlayRenderer* self)
    {
        ivy(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOverlayRendererAttached(CD3DOverlayRenderer* self)
    {
        return *(long*)self != 0;
    }

    /// <summary>
    /// Uses the C runtime _time64, which returns seconds since the Unix epoch and also writes them
    /// to _Time when it is not null.
    /// </summary>
    internal static unsafe long GetCurrentUnixTime(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Calls iuv, then frees 152 bytes only when bit 0 of flags is set. The mask and overlay
    /// versions below free 88 bytes under the same rule.
    /// </summary>
    internal static unsafe void* DestroyConversionRenderer(CD3DConversionRenderer* self, uint flags)
    {
        iuv(self);
        if ((flags & 1) != 0)
        {
            delete(self, 152L);
        }

        return self;
    }

    internal static unsafe void* DestroyMaskRenderer(CD3DMaskRenderer* self, uint flags)
    {
        ivk(self);
        if ((flags & 1) != 0u)
        {
            delete(self, 88L);
        }
        return self;
    }

    internal static unsafe void* DestroyOverlayRenderer(CD3DOverlayRenderer* self, uint flags)
    {
        ReleaseOverlayRenderer(self);
        if ((flags & 1) != 0u)
        {
            delete(self, 88L);
        }

        return self;
    }

    /// <summary>
    /// Returns 1 for every renderer instance.
    /// </summary>
    internal static unsafe int GetRenderCapability(CQualeliaVideoRenderer* self)
    {
        return 1;
    }

    /// <summary>
    /// The renderer reports fixed adjustment ranges: brightness 0 to 1, contrast 1 to 10, rotation
    /// -180 to 180, scale 1 to 10, and minimums of -1 for hue and 0 for saturation, alpha and
    /// opacity.
    /// </summary>
    internal static unsafe void GetBrightnessMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 0f;
    }

    internal static unsafe void GetBrightnessMaximum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 1f;
    }

    internal static unsafe void GetHueMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = -1f;
    }

    internal static unsafe void GetContrastMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 1f;
    }

    internal static unsafe void GetContrastMaximum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 10f;
    }

    internal static unsafe void GetSaturationMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 0f;
    }

    internal static unsafe void GetAlphaMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 0f;
    }

    internal static unsafe void GetRotationMaximum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 180f;
    }

    internal static unsafe void GetRotationMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = -180f;
    }

    internal static unsafe void GetScaleMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 1f;
    }

    internal static unsafe void GetScaleMaximum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 10f;
    }

    internal static unsafe void GetOpacityMinimum(CQualeliaVideoRenderer* self, float* fValue)
    {
        *fValue = 0f;
    }

    internal static unsafe void ClearContainer(std.DequeBase* self)
    {
        jap(self);
    }

    internal static unsafe void InitContainerCount(std.DequeBase* self, ulong* _Val)
    {
        izz(self, _Val);
    }

    /// <summary>
    /// Returns the holder's first word as a slot pointer, with no zero check.
    /// </summary>
    internal static unsafe AtlSlot* GetAtlSlot(AtlHolder* self)
    {
        return (AtlSlot*)(*(long*)self);
    }

    internal static unsafe void ReleaseSizeSlot(std.SizeAllocator* allocator, ulong* _Ptr)
    {
    }

    internal static unsafe ulong* PassThroughSizeSlot(ulong* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.DequeIterator* PassThroughDequeIterator(std.DequeIterator* _Val)
    {
        return _Val;
    }

    internal static unsafe std.DequeAllocator* PassThroughDequeAllocator(std.DequeAllocator* self, std.SizeAllocator* source)
    {
        return self;
    }

    /// <summary>
    /// Swaps in the new value and returns the old pointer, so the caller takes over whatever proxy
    /// was previously stored.
    /// </summary>
    internal static unsafe std._Container_proxy* ExchangeProxyPointer(std._Container_proxy** _Val, void** _New_val)
    {
        long previous;

        previous = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;

        return (std._Container_proxy*)previous;
    }

    internal static unsafe void FreeContainerProxy(std.DequeAllocator* _Al, std._Container_proxy* _Ptr)
    {
        FreeContainerProxyBlock(_Al, _Ptr);
    }

    internal static unsafe std.DequeIterator* AsDequeBase(std.DequeBase* self)
    {
        return (std.DequeIterator*)self;
    }

    internal static unsafe std.SizeAllocator* AsDequeMapBase(std.DequeBase* self)
    {
        return (std.SizeAllocator*)self;
    }

    internal static unsafe void DestroyDequeBase(std.DequeBase* self)
    {
    }

    internal static unsafe ulong* PassThroughSizeArg(ulong* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopySizeValue(std.SizeAllocator* allocator, ulong* _Ptr, ulong* source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    /// <summary>
    /// Frees with the 16-byte size that AllocateContainerProxies uses per element.
    /// </summary>
    internal static unsafe void FreeContainerProxyBlock(std.DequeAllocator* _Al, std._Container_proxy* _Ptr)
    {
        delete(_Ptr, 16L);
    }

    internal static unsafe std._Container_proxy* PassThroughContainerProxy(std._Container_proxy* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe ulong* PassThroughSizePointer(ulong* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.SizeAllocator* AsSizeMapBase(std.SizeMapBase* self)
    {
        return (std.SizeAllocator*)self;
    }

    /// <summary>
    /// Copies the first word of the deque when one is given, and zeroes the state for a null deque,
    /// so the iterator never keeps an uninitialised value.
    /// </summary>
    internal static unsafe void InitDequeIterator(std.DequeIteratorState* self, std.DequeIterator* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(long*)self = *(long*)_Pdeque;
        }
        else
        {
            *(long*)self = 0L;
        }
    }

    internal static unsafe void AssignDequeIterator(std.DequeIteratorState* self, std.DequeIteratorState* _Right)
    {
    }

    /// <summary>
    /// 1152921504606846975 (2^60 - 1) is the largest count of 16-byte proxies whose byte size fits
    /// in 64 bits. For example, 256 proxies is exactly 4096 bytes and goes to gnz.
    /// </summary>
    internal static unsafe std._Container_proxy* AllocateContainerProxies(std.DequeAllocator* self, ulong _Count)
    {
        UInt64 byteCount;
        void* memory;

        if (_Count > 1152921504606846975UL)
        {
            gny();
        }

        byteCount = _Count * 16UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (std._Container_proxy*)memory;
    }

    internal static unsafe std.DequeIterator* AsDequeIterator(std.DequeBase* self)
    {
        return (std.DequeIterator*)self;
    }

    /// <summary>
    /// Same 8-byte-entry limit and size routing as AllocateInputs, returning the block typed as
    /// ulong*.
    /// </summary>
    internal static unsafe ulong* AllocateSizeValues(std.SizeAllocator* self, ulong _Count)
    {
        UInt64 byteCount;
        void* memory;

        if (_Count > 2305843009213693951UL)
        {
            gny();
        }

        byteCount = _Count * 8UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else  if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (ulong*)memory;
    }

    internal static unsafe std.SizeAllocator* PassThroughSizeAllocator(std.SizeAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Zeroes the first word and returns self, so the base holds no proxy afterwards.
    /// </summary>
    internal static unsafe std._Container_base12* ClearContainerBase(std._Container_base12* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std._Container_proxy* PassThroughProxyPointer(std._Container_proxy* _Val)
    {
        return _Val;
    }

    internal static unsafe std._Container_base12** PassThroughBase12Arg(std._Container_base12** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyPointerSlot(ulong** _Obj)
    {
    }

    internal static unsafe std.PointerAllocator* PassThroughPointerAllocator(std.PointerAllocator* self, std.SizeAllocator* source)
    {
        return self;
    }

    /// <summary>
    /// Reads the count through a pointer, as AllocateInputArray does, and uses the same limit and
    /// size routing.
    /// </summary>
    internal static unsafe ulong** AllocatePointerArray(std.PointerAllocator* _Al, ulong* _Count)
    {
        UInt64 byteCount;
        void* memory;

        UInt64 count = (ulong)(*(long*)_Count);
        if (count > 2305843009213693951UL)
        {
            gny();
        }

        byteCount = count * 8UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (ulong**)memory;
    }

    /// <summary>
    /// Forwards the range and destination to jcg and returns its result unchanged.
    /// </summary>
    internal static unsafe ulong** CopyPointerRange(ulong** _First, ulong** _Last, ulong** _Dest)
    {
        return jcg(_First, _Last, _Dest);
    }

    internal static unsafe ulong** GetPointerIteratorTarget(ulong*** _It)
    {
        return (ulong**)(*(long*)_It);
    }

    /// <summary>
    /// Divides the byte distance by 8 with a shift to get an element count. For example, addresses
    /// 0x1000 and 0x1040 are 64 bytes apart, which is 8 elements.
    /// </summary>
    internal static unsafe long GetPointerRangeLength(ulong*** _First, ulong*** _Last)
    {
        return (*(long*)_Last - *(long*)_First) >> 3;
    }

    internal static unsafe ulong** GetPointerAtOffset(ulong*** _It, long _Off)
    {
        return (ulong**)(*(long*)_It);
    }

    internal static unsafe void DestroyPointerRange(ulong** _First, ulong** _Last)
    {
    }

    /// <summary>
    /// Matches the 8-byte-entry limit used by the size and pointer allocators.
    /// </summary>
    internal static unsafe UInt64 GetDequeMaxSize(std.DequeBase* self)
    {
        return 2305843009213693951UL;
    }

    internal static unsafe void DestroyIteratorRange(ulong*** _First, ulong*** _Last)
    {
    }

    /// <summary>
    /// Copies one 8-byte pointer value from _UIt into _It.
    /// </summary>
    internal static unsafe void CopyIteratorValue(ulong*** _It, ulong*** _UIt)
    {
        *(long*)_It = *(long*)_UIt;
    }

    internal static unsafe ulong** ReadPointerValue(ulong*** _Val)
    {
        return (ulong**)(*(long*)_Val);
    }

    /// <summary>
    /// Same limit and size routing as AllocatePointerArray, but the count is passed by value.
    /// </summary>
    internal static unsafe ulong** AllocatePointerBlock(std.PointerAllocator* self, ulong _Count)
    {
        UInt64 byteCount;
        void* memory;

        if (_Count > 2305843009213693951UL)
        {
            gny();
        }

        byteCount = _Count * 8UL;

        if (byteCount == 0)
        {
            memory = null;
        }
        else if (byteCount >= 4096UL)
        {
            memory = gnz(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }

        return (ulong**)memory;
    }

    internal static unsafe UInt64 GetSizeMaxCount(std.SizeAllocator* allocator)
    {
        return 2305843009213693951UL;
    }

    internal static unsafe std.SizeAllocator* AsSizeBase(std.DequeBase* self)
    {
        return (std.SizeAllocator*)self;
    }

    internal static unsafe ulong*** PassThroughPointerIterator(ulong*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyDequeStorage(std.DequeStorage* self)
    {
    }

    internal static unsafe std.SizeAllocator* AsSizeStorage(std.SizeMapBase* self)
    {
        return (std.SizeAllocator*)self;
    }

    internal static unsafe ulong*** ForwardPointerIterator(ulong*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong** PassThroughPointerSlot(ulong** _Val)
    {
        return _Val;
    }
}
