/*
 * Provides thin static helpers that work on raw pointers to native structures used by the capture,
 * filter and renderer code. They cover COM and Win32 wrappers (BSTR, VARIANT, critical sections,
 * kernel handles, rectangles), checked integer arithmetic that reports overflow as a negative
 * HRESULT, and iterator and storage helpers for arrays of IMediaSample and CallbackItem pointers
 * that step 8 bytes at a time. They also manage GCHandle slots that let native structs hold
 * managed objects. Nearly every helper treats the first 8 bytes of the struct as its single
 * pointer-sized field and reads or writes it directly. The GCHandle slots are meant to be used in
 * order: Alloc stores a handle with a null target, Set replaces the target, Get casts it back, and
 * Free releases it and zeroes the slot.
 */
using bk;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Renderer;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Utility;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using ATL.ATLImplementationDetails;
using std;

internal partial class Module1 {
    /// <summary>
    /// Copies the container's first 8-byte field into the iterator. When _Parent is null the
    /// iterator is zeroed instead, so it is left unbound rather than pointing at garbage.
    /// </summary>
    internal static unsafe void AssignIteratorFromContainer(_Iterator_base12* self, _Container_base12* _Parent) {
        if (_Parent != null) {
            *((long*)self) = *((long*)_Parent);
        } else {
            *((long*)self) = 0L;
        }
    }

    internal static unsafe void ReleaseContainer(_Container_base12* self) {
    }

    /// <summary>
    /// Copies the single 8-byte field from _Right. It returns self so that assignments can be
    /// chained.
    /// </summary>
    internal static unsafe _Iterator_base12* AssignIterator(_Iterator_base12* self, _Iterator_base12* _Right) {
        *((long*)self) = *((long*)_Right);
        return self;
    }

    /// <summary>
    /// Passes the Win32 BOOL from IsRectEmpty through unchanged: nonzero means empty and 0 means
    /// not empty. The pointer cast relies on CRect having exactly tagRECT's layout.
    /// </summary>
    internal static unsafe int IsRectEmptyNative(CRect* self) {
        return IsRectEmpty((tagRECT*)self);
    }

    /// <summary>
    /// Only the first byte of the timer is read. Any nonzero value counts as running.
    /// </summary>
    internal static unsafe bool IsTimerRunning(CHiResTimer* self) {
        return *(byte*)self != 0;
    }

    /// <summary>
    /// SetRect stores the four coordinates exactly as given and does not reorder them. A call with
    /// x1 &gt; x2 therefore produces a rectangle that IsRectEmpty reports as empty.
    /// </summary>
    internal static unsafe void SetRectBounds(CRect* self, int x1, int y1, int x2, int y2) {
        SetRect((tagRECT*)self, x1, y1, x2, y2);
    }

    internal static unsafe void ReleaseInputPin(CQualeliaVideoRendererInputPin* self) {
        kff((CBaseInputPin*)self);
    }

    /// <summary>
    /// Placement form: returns the caller's address without allocating anything. Size and tag are
    /// ignored, so the caller owns the storage at _Where and must make it at least size bytes.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, __clr_placement_new_t tag) {
        return _Where;
    }

    internal static int HRESULT_FROM_WIN32(uint x) {
        // Zero and values whose sign bit is set as int pass through unchanged. Any other code
        // keeps its low 16 bits and is tagged with the Win32 facility and the failure bit. For
        // example, x = 5 gives 0x80070005, x = 0 gives 0, and an existing HRESULT such as
        // 0x80004005 passes through as is.
        return (int)(((int)x <= 0) ? x : ((x & 65535u) | 2147942400u));
    }

    internal static unsafe int TryMultiplyUInt32(uint* piResult, uint iLeft, uint iRight) {
        // The product is computed in 64 bits, so it cannot wrap before the range check. For
        // example, 65536 * 65536 = 4294967296 is one more than uint.MaxValue and is rejected.
        ulong num = (ulong)iLeft * (ulong)iRight;
        if (num > 4294967295L) {
            // On overflow *piResult is left unwritten and a negative HRESULT is returned. Callers
            // must test the return value before reading the result.
            return -2147024362;
        }
        *piResult = (uint)num;
        return 0;
    }

    /// <summary>
    /// This and every other CastToAtl... helper in this file ignore source and return self
    /// unchanged. They only retype the pointer: no characters are read, converted or copied.
    /// </summary>
    internal static unsafe AtlAnsiBuffer* CastToAtlAnsiBuffer(AtlAnsiBuffer* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiView* CastToAtlAnsiView(AtlAnsiView* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiCursor* CastToAtlAnsiCursor(AtlAnsiCursor* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiRange* CastToAtlAnsiRange(AtlAnsiRange* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiSpan* CastToAtlAnsiSpan(AtlAnsiSpan* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiRef* CastToAtlAnsiRef(AtlAnsiRef* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiSlice* CastToAtlAnsiSlice(AtlAnsiSlice* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiHandle* CastToAtlAnsiHandle(AtlAnsiHandle* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiToken* CastToAtlAnsiToken(AtlAnsiToken* self, char* source) {
        return self;
    }

    internal static unsafe AtlAnsiChunk* CastToAtlAnsiChunk(AtlAnsiChunk* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideBuffer* CastToAtlWideBuffer(AtlWideBuffer* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideView* CastToAtlWideView(AtlWideView* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideCursor* CastToAtlWideCursor(AtlWideCursor* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideRange* CastToAtlWideRange(AtlWideRange* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideSpan* CastToAtlWideSpan(AtlWideSpan* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideRef* CastToAtlWideRef(AtlWideRef* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideSlice* CastToAtlWideSlice(AtlWideSlice* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideHandle* CastToAtlWideHandle(AtlWideHandle* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideToken* CastToAtlWideToken(AtlWideToken* self, char* source) {
        return self;
    }

    internal static unsafe AtlWideChunk* CastToAtlWideChunk(AtlWideChunk* self, char* source) {
        return self;
    }

    internal static unsafe AtlUtf16Buffer* CastToAtlUtf16Buffer(AtlUtf16Buffer* self, char* source) {
        return self;
    }

    internal static unsafe AtlUtf16View* CastToAtlUtf16View(AtlUtf16View* self, char* source) {
        return self;
    }

    internal static unsafe AtlUtf16Cursor* CastToAtlUtf16Cursor(AtlUtf16Cursor* self, char* source) {
        return self;
    }

    /// <summary>
    /// Stores hr in the exception's first 4-byte field and returns self so it can be thrown or
    /// chained.
    /// </summary>
    internal static unsafe CAtlException* SetAtlExceptionHResult(CAtlException* self, int hr) {
        *(int*)self = hr;
        return self;
    }

    internal static unsafe void ConstructCriticalSection(CComCriticalSection* self) {
    }

    /// <summary>
    /// Returns 0 when the call succeeds.
    /// </summary>
    internal static unsafe int InitializeCriticalSectionOrError(CComCriticalSection* self) {
        int result = 0;
        // kip returning zero is treated as failure.
        if (kip((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0) {
            // GetLastError has to be read right after the failing call, before any other Win32
            // call replaces it. It is then mapped to an HRESULT through HRESULT_FROM_WIN32.
            result = HRESULT_FROM_WIN32(GetLastError());
        }
        return result;
    }

    internal static unsafe int DeleteCriticalSectionNative(CComCriticalSection* self) {
        // The shown code always reports success, whatever state the section was in.
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// A null BSTR stays null and nothing is allocated.
    /// </summary>
    internal static unsafe char* CopyBstr(CComBSTR* self) {
        char* result;
        if (*(long*)self == 0L) {
            result = null;
        } else {
            // The copy is made by byte length, not character count, so embedded zero characters
            // and odd byte counts survive. The caller owns the new BSTR and must free it.
            uint len = SysStringByteLen(*(ulong*)self);
            result = SysAllocStringByteLen(*(long*)self, len);
        }
        return result;
    }

    internal static unsafe bool IsBstrEmpty(CComBSTR* self) {
        // Only the pointer is checked. A non-null BSTR of length zero counts as not empty.
        return *(long*)self == 0L;
    }

    internal static unsafe int CopyVariant(CComVariant* self, tagVARIANT* pSrc) {
        // VariantCopy clears the destination before copying, so self must already hold a valid
        // variant, even if it is empty. The HRESULT is returned without being raised.
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    internal static unsafe CHandle* MoveHandle(CHandle* self, CHandle* h) {
        // Ownership moves from h to self. h is zeroed so that only self still refers to the handle
        // and it is not closed twice.
        void* ptr = (void*)*(long*)h;
        *(long*)h = 0L;
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Stores h as is. Nothing is done with the value previously held in self.
    /// </summary>
    internal static unsafe void AttachHandle(CHandle* self, void* h) {
        *(long*)self = (long)h;
    }

    internal static unsafe void* DetachHandle(CHandle* self) {
        // The caller becomes the owner of the returned handle. The slot is zeroed so the CHandle
        // no longer refers to it.
        long result = *(long*)self;
        *(long*)self = 0L;
        return ((void*)result);
    }

    internal static unsafe CAtlReleaseManagedClassFactories* CastToReleaseFactories(CAtlReleaseManagedClassFactories* self) {
        return self;
    }

    internal static unsafe void RegisterStaticCleanup() {
        // Registers jhj with _atexit_m so that it runs during exit processing. Each call adds one
        // more registration.
        _atexit_m((delegate*<void>)(&jhj));
    }

    internal static unsafe void SetNilStringManager(CNilStringData* self, IAtlStringMgr* pMgr) {
        *(long*)self = (long)pMgr;
    }

    internal static unsafe IAtlStringMgr* CastToStringManager(CAtlStringMgr* self) {
        return (IAtlStringMgr*)self;
    }

    internal static unsafe CAtlStringMgrStaticInitializer* InitStringManagerInitializer(CAtlStringMgrStaticInitializer* self) {
        // Does the same work as InitializeStringManagerStatics and also returns self for use in an
        // initializer expression.
        jib();
        return self;
    }

    internal static unsafe void* GetInitializerPointer(CAtlStringMgrStaticInitializer* self) {
        return self;
    }

    internal static unsafe void InitializeStringManagerStatics() {
        jib();
    }

    internal static unsafe void DestroyExceptionPtr(exception_ptr* self) {
        __ExceptionPtrDestroy((void*)self);
    }

    /// <summary>
    /// Nothing is copied from other; self is returned unchanged.
    /// </summary>
    internal static unsafe SharedBlockHandle* AssignSharedBlock(SharedBlockHandle* self, SharedBlockHandle* other) {
        return self;
    }

    internal static void ThrowIfFailed(int hr) {
        // Only negative HRESULTs are raised through _com_issue_error. Zero and positive success
        // codes return normally.
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }

    internal static unsafe _variant_t* AssignVariant(_variant_t* self, _variant_t* varSrc) {
        // VariantInit puts the destination in a known empty state first. This matters because
        // VariantCopy would otherwise try to clear whatever uninitialized bytes self held.
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        // A failed copy is raised through _com_issue_error instead of being returned, so callers
        // of this assignment never see a partly copied variant.
        if (hr < 0) {
            _com_issue_error(hr);
        }
        return self;
    }

    internal static unsafe int TryAddUInt64(ulong* ptResult, ulong tLeft, ulong tRight) {
        // The check subtracts instead of adding, so it cannot wrap itself. For example, tLeft =
        // ulong.MaxValue - 5 and tRight = 6 gives 5 < 6, so the call fails and *ptResult is
        // untouched.
        if (0xFFFFFFFFFFFFFFFF - tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe int TryMultiplyUInt64(ulong* ptResult, ulong tLeft, ulong tRight) {
        // A zero left operand gives zero right away. This also avoids dividing by zero in the
        // range check below.
        if (tLeft == 0L) {
            *ptResult = 0L;
            return 0;
        }
        // Division bounds the right operand. For example, tLeft = 2^32 gives ulong.MaxValue / 2^32
        // = 2^32 - 1, so tRight = 2^32 is rejected, while tRight = 2^32 - 1 is accepted.
        if (0xFFFFFFFFFFFFFFFF / tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft * tRight;
        return 0;
    }

    internal static unsafe int TryAddInt32(int* ptResult, int tLeft, int tRight) {
        // For example, tLeft = 2147483640 and tRight = 10 gives 7 < 10, so a negative HRESULT is
        // returned and *ptResult is not written.
        if (2147483647 - tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static int AlignUp(int n, uint nAlign) {
        // nAlign must be a power of two for the mask to work. For example, n = 13 and nAlign = 8
        // gives (13 + 7) & ~7 = 16, and n = 16 stays 16.
        return (n + (int)nAlign - 1) & ~((int)nAlign - 1);
    }

    internal static unsafe int TryAddUInt32(uint* ptResult, uint tLeft, uint tRight) {
        // Same pattern as the 64-bit add. For example, tLeft = 0xFFFFFFF0 and tRight = 0x20 gives
        // 0xF < 0x20, so the call fails.
        if (0xFFFFFFFFu - tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe LockModeHandle* AssignLockMode(LockModeHandle* self, LockModeHandle* other) {
        return self;
    }

    internal static unsafe LockBlock* AssignLockBlock(LockBlock* self, LockBlock* other) {
        return self;
    }

    internal static unsafe void InitBufferAllocator(CBufferAllocator* self) {
    }

    internal static unsafe int ReturnSampleError(CBufferSample* self, uint errcd) {
        // Returns 1 for every errcd. Neither the sample nor the code is examined.
        return 1;
    }

    internal static unsafe uint GetSampleFlags(CBufferSample* self) {
        return jkr(self);
    }

    internal static unsafe void ReleaseBufferInputPin(CBufferInputPin* self) {
        kff((CBaseInputPin*)self);
    }

    internal static unsafe void* DeleteBufferFilterQueue(CBufferFilterQueue* self, uint flags) {
        // Runs kjc on the queue first. Then, only when bit 0 of flags is set, frees the 160-byte
        // object. self is returned whether or not it was freed.
        kjc((COutputQueue*)self);
        if ((flags & 1) != 0u) {
            delete((void*)self, 160uL);
        }
        return self;
    }

    internal static unsafe void DestroyBufferFilterQueue(CBufferFilterQueue* self) {
        kjc((COutputQueue*)self);
    }

    internal static unsafe int CheckTransform(CBufferFilter* self, CMediaType* mtIn, CMediaType* mtOut) {
        // Accepts every input and output media type pair by returning 0.
        return 0;
    }

    internal static unsafe int CheckInputType(CBufferFilter* self, int iPosition, CMediaType* pMediaType) {
        // Returns the same fixed negative HRESULT for every position. In the DirectShow contract a
        // failure here means the offered input type is rejected.
        return -2147418113;
    }

    internal static unsafe int DecideBufferAllocation(CBufferFilter* self, IMemAllocator* pAllocator, _AllocatorProperties* pprop) {
        // Reports success without changing the allocator or pprop.
        return 0;
    }

    internal static unsafe int TransformSample(CBufferFilter* self, IMediaSample* pIn, IMediaSample* pOut) {
        // Reports success without touching either sample, so no data is moved from pIn to pOut.
        return 0;
    }

    internal static unsafe VectorIterator* ClearIteratorPointer(VectorIterator* self) {
        *((long*)self) = 0L;
        return self;
    }

    internal static unsafe int NotifyQuality(CBufferFilter* self, tagQuality q) {
        // Quality notifications are accepted and ignored.
        return 0;
    }

    internal static unsafe bool NotEqualIterators(IteratorCursor* _Left, IteratorCursor* _Right) {
        // Iterators are compared only by their stored 8-byte position.
        return *((long*)_Left) != *((long*)_Right);
    }

    internal static unsafe bool IsNullPointerHolder(AtlHolder* self) {
        return *((long*)self) == 0L;
    }

    internal static unsafe bool NotEqualPositions(IteratorPosition* self, IteratorPosition* _Right) {
        return *((long*)self) != *((long*)_Right);
    }

    internal static unsafe IteratorPosition* ResetPosition(IteratorPosition* self) {
        *((long*)self) = 0L;
        return self;
    }

    internal static unsafe IMediaSample** GetIteratorPointer(VectorIterator* self) {
        // Dereferences the iterator's stored element address.
        return *((IMediaSample***)self);
    }

    internal static unsafe IMediaSample** OffsetVectorPointer(VectorCore* self, ulong _Pos) {
        // Element address = base + _Pos * 8, one 8-byte pointer per slot. For example, _Pos = 3
        // gives the base plus 24 bytes. _Pos is not checked against the element count.
        return (IMediaSample**)unchecked((long)(_Pos * 8) + *((long*)self));
    }

    internal static unsafe VectorIterator* CopyVectorIterator(VectorCore* self, VectorIterator* target) {
        *((long*)target) = *((long*)self);
        return target;
    }

    internal static unsafe void SetVectorValue(VectorCore* self, IMediaSample** _Val) {
        jpr(self, _Val);
    }

    internal static unsafe void ClearVector(VectorCore* self) {
        jqi(self);
    }

    [SecuritySafeCritical]
    internal static unsafe ConcurrentQueue<long> GetQueueFromHandle(QueueHandle* self) {
        // The slot's 8-byte value must be a live handle created by AllocQueueHandle and not yet
        // freed by FreeQueueHandle.
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        // A null target gives null. A target of another type throws InvalidCastException.
        return (ConcurrentQueue<long>)obj.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe QueueHandle* SetQueueHandleTarget(QueueHandle* self, ConcurrentQueue<long> t) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        // Replaces the target in place. The handle value stored in the slot stays the same, so
        // copies of the slot see the new queue.
        obj.Target = t;
        return self;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeQueueHandle(QueueHandle* self) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        // The handle is freed first and the slot zeroed afterwards, so no later call on this slot
        // can reach the released handle.
        obj.Free();
        *((long*)self) = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe QueueHandle* AllocQueueHandle(QueueHandle* self) {
        // Allocates a normal GCHandle with a null target. The object is supplied later through
        // SetQueueHandleTarget.
        IntPtr value = (nint)GCHandle.Alloc(null);
        *((long*)self) = (long)value.ToPointer();
        return self;
    }

    internal static unsafe bool MatchesAllocator(NativeValueD* self, CBufferAllocator* ptr) {
        // Passes the stored 8-byte value and ptr to jpu and returns its result.
        return jpu(*((long*)self), ptr);
    }

    internal static unsafe CBufferAllocator* GetAllocator(NativeValueD* self) {
        // Reads the same field that GetAllocatorProxy reads, just typed as a CBufferAllocator
        // pointer.
        return *((CBufferAllocator**)self);
    }

    internal static unsafe AllocatorProxy* GetAllocatorProxy(NativeValueD* self) {
        return *((AllocatorProxy**)self);
    }

    internal static unsafe NativeValueD* ResetAllocatorHandle(NativeValueD* self) {
        *((long*)self) = 0L;
        return self;
    }

    internal static unsafe bool NotEqualNodes(NodeIterator* self, NodeIterator* _Right) {
        // Nodes are compared by stored address only.
        return *((long*)self) != *((long*)_Right);
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** GetCallbackItemPointer(CallbackIterator* self) {
        return *((CFilterEventNotifier.CallbackItem***)self);
    }

    internal static unsafe CallbackIterator* CopyCallbackIterator(CallbackVector* self, CallbackIterator* target) {
        *((long*)target) = *((long*)self);
        return target;
    }

    internal static unsafe void SetCallbackValue(CallbackVector* self, CFilterEventNotifier.CallbackItem** _Val) {
        jpz(self, _Val);
    }

    internal static unsafe void ClearCallbackVector(CallbackVector* self) {
        jqr(self);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe VideoFormatHandle* SetVideoFormatHandle(VideoFormatHandle* self, VideoFormat t) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        obj.Target = t;
        return self;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeVideoFormatHandle(VideoFormatHandle* self) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        obj.Free();
        *((long*)self) = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe VideoFormatHandle* AllocVideoFormatHandle(VideoFormatHandle* self) {
        IntPtr value = (nint)GCHandle.Alloc(null);
        *((long*)self) = (long)value.ToPointer();
        return self;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe StringHandle* SetStringHandleTarget(StringHandle* self, string t) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        obj.Target = t;
        return self;
    }

    internal static unsafe VectorIterator* InitIteratorFromPointer(VectorIterator* self, IMediaSample** pointer, _Container_base0* container) {
        *((long*)self) = (long)pointer;
        return self;
    }

    internal static unsafe CallbackIterator* InitCallbackIteratorFromPointer(CallbackIterator* self, CFilterEventNotifier.CallbackItem** pointer, _Container_base0* container) {
        *((long*)self) = (long)pointer;
        return self;
    }

    internal static unsafe ForwardBuffer* ForwardBufferValue(ForwardBuffer* _Val) {
        return _Val;
    }

    internal static unsafe void DestroySampleRange(IMediaSample** _First, IMediaSample** _Last, SampleAllocator* _Al) {
    }

    internal static unsafe ForwardBase* ForwardBaseValue(ForwardBase* _Val) {
        return _Val;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** ForwardCallbackPointer(CFilterEventNotifier.CallbackItem** _Ptr) {
        return _Ptr;
    }

    internal static unsafe void DestroyCallbackSlot(CallbackAllocator* allocator, CFilterEventNotifier.CallbackItem** _Ptr) {
    }

    internal static unsafe VectorIterator* CastToIterator(IteratorCursor* self) {
        return (VectorIterator*)self;
    }

    internal static unsafe bool EqualPositions(IteratorPosition* self, IteratorPosition* _Right) {
        return *((long*)self) == *((long*)_Right);
    }

    internal static unsafe IteratorPosition* AdvancePosition(IteratorPosition* self) {
        *((long*)self) += 8L;
        return self;
    }

    internal static unsafe IMediaSample** GetPosition(IteratorPosition* self) {
        return *((IMediaSample***)self);
    }

    internal static unsafe IteratorPosition* InitPositionFromPointer(IteratorPosition* self, IMediaSample** _Parg, _Container_base0* _Pvector) {
        *((long*)self) = (long)_Parg;
        return self;
    }

    internal static unsafe VectorIterator* RetreatIterator(VectorIterator* self) {
        *((long*)self) += -8L;
        return self;
    }

    internal static unsafe SampleAllocator* CastToVectorBase(VectorCore* self) {
        return (SampleAllocator*)self;
    }

    internal static unsafe bool EqualNodes(NodeIterator* self, NodeIterator* _Right) {
        return *((long*)self) == *((long*)_Right);
    }

    internal static unsafe NodeIterator* AdvanceNode(NodeIterator* self) {
        *((long*)self) += 8L;
        return self;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** GetNodeValue(NodeIterator* self) {
        return *((CFilterEventNotifier.CallbackItem***)self);
    }

    internal static unsafe NodeIterator* InitNodeFromPointer(NodeIterator* self, CFilterEventNotifier.CallbackItem** _Parg, _Container_base0* _Pvector) {
        *((long*)self) = (long)_Parg;
        return self;
    }

    internal static unsafe CallbackIterator* RetreatCallbackIterator(CallbackIterator* self) {
        *((long*)self) += -8L;
        return self;
    }

    internal static unsafe CallbackAllocator* CastToCallbackBase(CallbackVector* self) {
        return (CallbackAllocator*)self;
    }

    internal static unsafe void ClearCallbackRange(CallbackVector* self, CFilterEventNotifier.CallbackItem** first, CFilterEventNotifier.CallbackItem** last) {
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** DerefCallbackPointer(CFilterEventNotifier.CallbackItem*** _Val) {
        return *_Val;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** ForwardCallbackArg(CFilterEventNotifier.CallbackItem** _Arg) {
        return _Arg;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** ForwardCallbackRef(CFilterEventNotifier.CallbackItem** _Arg) {
        return _Arg;
    }

    internal static unsafe VectorIterator* ForwardIteratorArg(VectorIterator* _Arg) {
        return _Arg;
    }

    internal static unsafe CallbackIterator* ForwardCallbackIteratorArg(CallbackIterator* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyCallbackRange(CFilterEventNotifier.CallbackItem** _First, CFilterEventNotifier.CallbackItem** _Last, CallbackAllocator* _Al) {
    }

    internal static unsafe SampleAllocator* CastToAllocatorBase(AllocatorBase* self) {
        return (SampleAllocator*)self;
    }

    /// <summary>
    /// Empty: _Right is not copied into self.
    /// </summary>
    internal static unsafe void AssignPosition(IteratorPosition* self, IteratorPosition* _Right) {
    }

    internal static unsafe IteratorPosition* RetreatPosition(IteratorPosition* self) {
        *((long*)self) += -8L;
        return self;
    }

    internal static unsafe SampleAllocator* ForwardSampleAllocator(SampleAllocator* self) {
        return self;
    }

    internal static unsafe CallbackAllocator* CastToCallbackAllocator(CallbackAllocatorBase* self) {
        return (CallbackAllocator*)self;
    }

    internal static unsafe void AssignNode(NodeIterator* self, NodeIterator* _Right) {
    }

    internal static unsafe NodeIterator* RetreatNode(NodeIterator* self) {
        *((long*)self) += -8L;
        return self;
    }

    internal static unsafe CallbackAllocator* ForwardCallbackAllocator(CallbackAllocator* self) {
        return self;
    }

    internal static unsafe void AssignMediaSamplePointer(IMediaSample** _Obj, IMediaSample** value) {
        *((long*)_Obj) = *((long*)value);
    }

    internal static unsafe IMediaSample** AllocateSampleArray(SampleAllocator* _Al, ulong* _Count) {
        // The count is read through the pointer, so the caller's variable is not changed.
        ulong nELem = *((ulong*)_Count);
        // 2305843009213693951 is 2^61 - 1, the largest count whose byte size (count * 8) fits in
        // 64 bits. Larger counts go to gny before any size is computed.
        if (nELem > 2305843009213693951L) {
            gny();
        }
        ulong num = unchecked(nELem * 8);
        // A zero count returns null without allocating. Requests of 4096 bytes or more go through
        // gnz and smaller ones through @new. For example, 512 elements (4096 bytes) use gnz, while
        // 511 elements (4088 bytes) use @new.
        void* result = ((num == 0L) ? null : ((num >= 4096) ? gnz(num) : @new(num)));
        return (IMediaSample**)result;
    }

    internal static unsafe IMediaSample** ForwardSamplePointer(IMediaSample** _Ptr) {
        return _Ptr;
    }

    internal static unsafe void ConstructSamplePointer(SampleAllocator* allocator, IMediaSample** _Ptr, IMediaSample** value) {
        *((long*)_Ptr) = *((long*)value);
    }

    internal static unsafe IMediaSample** DerefSampleIterator(IMediaSample*** _It) {
        return *_It;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem*** ForwardCallbackIteratorRef(CFilterEventNotifier.CallbackItem*** _Arg) {
        return _Arg;
    }

    internal static unsafe void ConstructCallbackItem(CFilterEventNotifier.CallbackItem** _Obj, CFilterEventNotifier.CallbackItem** value) {
        *((long*)_Obj) = *((long*)value);
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** AllocateCallbackArray(CallbackAllocator* _Al, ulong* _Count) {
        ulong nELem = *((ulong*)_Count);
        // Same cap as the sample array, so the multiplication below cannot wrap.
        if (nELem > 2305843009213693951L) {
            gny();
        }
        ulong num = unchecked(nELem * 8);
        // Uses the same split as the sample array: null for zero, gnz from 4096 bytes up, @new
        // below that.
        void* result = ((num == 0L) ? null : ((num >= 4096) ? gnz(num) : @new(num)));
        return (CFilterEventNotifier.CallbackItem**)result;
    }

    internal static unsafe void ConstructCallbackSlot(CallbackAllocator* allocator, CFilterEventNotifier.CallbackItem** _Ptr, CFilterEventNotifier.CallbackItem** value) {
        *((long*)_Ptr) = *((long*)value);
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** DerefCallbackIterator(CFilterEventNotifier.CallbackItem*** _It) {
        return *_It;
    }

    internal static unsafe void DestroyVectorRange(VectorCore* self, IMediaSample** first, IMediaSample** last) {
    }

    internal static unsafe ulong GetVectorMaxSize(VectorCore* self) {
        // Returns the same 2^61 - 1 cap that the allocation helpers check, so size checks made
        // through this value agree with them.
        return 2305843009213693951L;
    }

    internal static unsafe ulong GetCallbackMaxSize(CallbackVector* self) {
        return 2305843009213693951L;
    }

    internal static unsafe IMediaSample** ForwardSampleArg(IMediaSample** _Arg) {
        return _Arg;
    }

    internal static unsafe IMediaSample** DerefSampleValue(IMediaSample*** _Val) {
        return *_Val;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** ForwardCallbackValue(CFilterEventNotifier.CallbackItem** _Val) {
        return _Val;
    }

    internal static unsafe void DestroyAdiBase(AdiBase* self) {
    }

    internal static unsafe void DestroyAdhBase(AdhBase* self) {
    }

    internal static unsafe ulong GetSampleMaxSize(SampleAllocator* allocator) {
        return 2305843009213693951L;
    }

    internal static unsafe SampleAllocator* CastToSampleAllocator(VectorCore* self) {
        return (SampleAllocator*)self;
    }

    internal static unsafe IMediaSample** AllocateSampleStorage(SampleAllocator* self, ulong _Count) {
        // Unlike AllocateSampleArray, the count is passed by value. The range check and the size
        // split are the same.
        if (_Count > 2305843009213693951L) {
            gny();
        }
        ulong num = unchecked(_Count * 8);
        void* result = ((num == 0L) ? null : ((num >= 4096) ? gnz(num) : @new(num)));
        return (IMediaSample**)result;
    }

    internal static unsafe ulong GetCallbackAllocatorMaxSize(CallbackAllocator* allocator) {
        return 2305843009213693951L;
    }

    internal static unsafe CallbackAllocator* CastToCallbackAllocator(CallbackVector* self) {
        return (CallbackAllocator*)self;
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** AllocateCallbackStorage(CallbackAllocator* self, ulong _Count) {
        // Same cap and allocation split as AllocateCallbackArray, with the count passed by value.
        if (_Count > 2305843009213693951L) {
            gny();
        }
        ulong num = unchecked(_Count * 8);
        void* result = ((num == 0L) ? null : ((num >= 4096) ? gnz(num) : @new(num)));
        return (CFilterEventNotifier.CallbackItem**)result;
    }

    internal static unsafe IMediaSample*** ForwardSamplePointerRef(IMediaSample*** _Arg) {
        return _Arg;
    }

    internal static unsafe IMediaSample** ForwardSampleRef(IMediaSample** _Arg) {
        return _Arg;
    }

    internal static unsafe void ConstructSampleSlot(SampleAllocator* allocator, IMediaSample** _Ptr, IMediaSample** value) {
        *((long*)_Ptr) = *((long*)value);
    }

    internal static unsafe CFilterEventNotifier.CallbackItem** ForwardCallbackArgRef(CFilterEventNotifier.CallbackItem** _Arg) {
        return _Arg;
    }

    internal static unsafe void ConstructCallbackStorage(CallbackAllocator* allocator, CFilterEventNotifier.CallbackItem** _Ptr, CFilterEventNotifier.CallbackItem** value) {
        *((long*)_Ptr) = *((long*)value);
    }

    internal static unsafe SampleAllocator* CastToSampleAllocatorFromAda(AllocatorBase* self) {
        return (SampleAllocator*)self;
    }

    internal static unsafe CallbackAllocator* CastToCallbackAllocatorFromAdf(CallbackAllocatorBase* self) {
        return (CallbackAllocator*)self;
    }

    internal static unsafe CRefTime* SetRefTime(CRefTime* self, long ll) {
        *((long*)self) = ll;
        return self;
    }

    internal static unsafe long GetRefTimeValue(CRefTime* self) {
        return *((long*)self);
    }

    internal static unsafe CRefTime* ZeroRefTime(CRefTime* self) {
        *((long*)self) = 0L;
        return self;
    }

    internal static unsafe IReferenceClock* ForwardReferenceClock(IReferenceClock* self) {
        return self;
    }

    internal static unsafe IReferenceClockTimerControl* ForwardReferenceClockControl(IReferenceClockTimerControl* self) {
        return self;
    }

    internal static unsafe uint GetClockResolution(void* clock) {
        // The 64-bit result of juj is truncated to its low 32 bits.
        return (uint)juj((CQualeliaReferenceClock*)clock);
    }

    internal static unsafe long ConvertToMilliseconds(long* RT) {
        // Reference time counts 100-nanosecond units, so dividing by 10000 gives milliseconds.
        // Integer division truncates toward zero: 25,000,000 gives 2500 ms, and 19,999 gives 1 ms.
        return *RT / 10000L;
    }

    internal static unsafe int QueryLiveSourceState(CLiveSourcePin* self, IBaseFilter* pSelf, tagQuality q) {
        // Returns the same fixed negative HRESULT for every quality value.
        return -2147467259;
    }

    internal static unsafe int GetFilterStateWithTimeout(CLiveSourceFilter* self, uint dwMSecs, _FilterState* State) {
        // A negative result from kjj is returned unchanged, and State is left as kjj wrote it.
        int num = kjj((CBaseFilter*)self, dwMSecs, State);
        if (num < 0) {
            return num;
        }
        // On success a state value of 1 yields a fixed positive code instead of 0. Callers testing
        // for success with a non-negative check still pass, but callers comparing to 0 do not.
        return (*(int*)State == 1) ? 262760 : 0;
    }

    internal static unsafe int CheckLiveSourceReady(CLiveSourcePin* self) {
        return 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe NetworkSinkHandle* SetNetworkSinkHandle(NetworkSinkHandle* self, INetworkSink t) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        // Replaces the sink in place. The handle stored in the slot must still be live.
        obj.Target = t;
        return self;
    }

    [SecuritySafeCritical]
    internal static unsafe CLiveStreamSink GetLiveStreamSink(HandleSlot* self) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        // Behaves exactly like PeekLiveStreamSink: both cast the same target. A null target gives
        // null.
        return (CLiveStreamSink)obj.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe CLiveStreamSink PeekLiveStreamSink(HandleSlot* self) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        return (CLiveStreamSink)obj.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeLiveStreamSinkHandle(HandleSlot* self) {
        nint target = new IntPtr(*((long*)self));
        GCHandle obj = (GCHandle)target;
        // Frees the handle and then zeroes the slot. A second call would find a zero value and
        // cannot reach the released handle.
        obj.Free();
        *((long*)self) = 0L;
    }
}
