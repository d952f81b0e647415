/*
 * Bridges native graph structures and managed code. Handle slots store a GCHandle as a 64-bit
 * value. A slot must be allocated, with an empty target or with a sink, before its getters or
 * target setters run, and freed once; freeing zeroes it. Typed slot helpers either read the
 * pointer held in a slot or return the slot's address so a callee can write into it. COM creation
 * turns failing HRESULTs into exceptions carrying the system message, the copy helpers check their
 * arguments before memmove, and the graph helpers forward to jyu and kap.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Utility;

internal partial class Module1
{
    /// <summary>
    /// Allocates a GCHandle with no target and stores its IntPtr as 64 bits in the slot;
    /// SetLiveStreamSink fills the target later through this same handle, so this call must come
    /// first.
    /// </summary>
    internal static unsafe HandleSlot* AllocHandleSlot(HandleSlot* slot)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)slot = (long)handle;
        return slot;
    }

    /// <summary>
    /// A slot zeroed by FreeNetworkSinkHandle makes FromIntPtr throw, and a target that is not an
    /// INetworkSink makes the cast throw.
    /// </summary>
    internal static unsafe INetworkSink GetNetworkSink(NetworkSinkHandle* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        return (INetworkSink)handle.Target;
    }

    /// <summary>
    /// Zeroing after Free makes a later read of this slot fail instead of reaching a released
    /// handle.
    /// </summary>
    internal static unsafe void FreeNetworkSinkHandle(NetworkSinkHandle* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates a new handle that already points at the sink, rather than retargeting an existing
    /// handle as the replay and live setters do.
    /// </summary>
    internal static unsafe NetworkSinkHandle* SetNetworkSink(NetworkSinkHandle* slot, INetworkSink sink)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(sink));
        *(long*)slot = (long)handle;
        return slot;
    }

    /// <summary>
    /// Returns failure whatever the pin, filter or quality.
    /// </summary>
    internal static unsafe int GetReplayPinQuality(CReplaySourcePin* pin, IBaseFilter* self, tagQuality quality)
    {
        // E_FAIL
        return unchecked((int)0x80004005);
    }

    /// <summary>
    /// Cast throws if the handle's target is some other type; a null target yields null.
    /// </summary>
    internal static unsafe CReplayStreamSink GetReplayStreamSink(ReplaySinkHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        return (CReplayStreamSink)handle.Target;
    }

    /// <summary>
    /// Performs the same read and cast as GetReplayStreamSink.
    /// </summary>
    internal static unsafe CReplayStreamSink GetReplayStreamSinkTarget(ReplaySinkHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        return (CReplayStreamSink)handle.Target;
    }

    /// <summary>
    /// Only the handle's target changes; the IntPtr stored in the slot stays the same, so the slot
    /// must already hold a handle from AllocReplayStreamSinkHandle.
    /// </summary>
    internal static unsafe ReplaySinkHandleSlot* SetReplayStreamSink(ReplaySinkHandleSlot* slot, CReplayStreamSink sink)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        handle.Target = sink;
        return slot;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot; a second call on the same slot fails in FromIntPtr.
    /// </summary>
    internal static unsafe void FreeReplayStreamSinkHandle(ReplaySinkHandleSlot* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Starts the slot with an empty target for SetReplayStreamSink to fill.
    /// </summary>
    internal static unsafe ReplaySinkHandleSlot* AllocReplayStreamSinkHandle(ReplaySinkHandleSlot* slot)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)slot = (long)handle;
        return slot;
    }

    /// <summary>
    /// Placement new: the object is built in the caller's memory, so the address is returned
    /// unchanged and size and tag only select this overload.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* where, NativeNew.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void DestroyInPlaceFilter(CTransInPlaceFilter* filter)
    {
        kgi((CTransformFilter*)filter);
    }

    /// <summary>
    /// Returns the same failure for every position, so no media type is offered.
    /// </summary>
    internal static unsafe int GetInPlaceMediaType(CTransInPlaceFilter* filter, int position, CMediaType* mediaType)
    {
        // E_UNEXPECTED
        return unchecked((int)0x8000FFFF);
    }

    /// <summary>
    /// Returns S_OK for every input/output pair, accepting any combination.
    /// </summary>
    internal static unsafe int CheckInPlaceTransform(CTransInPlaceFilter* filter, CMediaType* mediaTypeIn, CMediaType* mediaTypeOut)
    {
        return 0;
    }

    /// <summary>
    /// Clears only the timer's first byte.
    /// </summary>
    internal static unsafe void ResetHiResTimer(CHiResTimer* timer)
    {
        *(byte*)timer = 0;
    }

    internal static unsafe HandleSlot* SetLiveStreamSink(HandleSlot* slot, CLiveStreamSink sink)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
        handle.Target = sink;
        return slot;
    }

    /// <summary>
    /// An empty copy succeeds even with null pointers. A null pointer gives EINVAL (22), and a
    /// short destination gives ERANGE (34): destinationSize 8 with sourceSize 16 sets errno to 34
    /// and returns 34 without copying. memmove tolerates overlapping ranges.
    /// </summary>
    internal static unsafe int SafeCopyMemory(void* destination, ulong destinationSize, void* source, ulong sourceSize)
    {
        if (sourceSize == 0ul)
            return 0;
        if (destination == null || source == null)
        {
            // EINVAL
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (destinationSize < sourceSize)
        {
            // ERANGE
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memmove(destination, source, sourceSize);
        return 0;
    }

    /// <summary>
    /// Same checks, codes and copy as SafeCopyMemory.
    /// </summary>
    internal static unsafe int SafeCopyBuffer(void* destination, ulong destinationSize, void* source, ulong sourceSize)
    {
        if (sourceSize == 0ul)
            return 0;
        if (destination == null || source == null)
        {
            // EINVAL
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (destinationSize < sourceSize)
        {
            // ERANGE
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memmove(destination, source, sourceSize);
        return 0;
    }

    /// <summary>
    /// A negative HRESULT is a failure; the thrown message names interfaceName.
    /// </summary>
    internal static unsafe void CreateComInstance(_GUID* classId, _GUID* interfaceId, void** instance, string interfaceName)
    {
        // CLSCTX_INPROC_SERVER
        int hr = CoCreateInstance(classId, null, 1u, interfaceId, instance);
        if (hr < 0)
            throw CreateComException("Error creating " + interfaceName, hr);
    }

    /// <summary>
    /// Zeroes the slot without releasing what it held.
    /// </summary>
    internal static unsafe NativeMoveHandle* ResetComSlot(NativeMoveHandle* slot)
    {
        *(long*)slot = 0L;
        return slot;
    }

    /// <summary>
    /// For hr 0x80004005 the code part reads "80004005", since X8 prints a negative int as its
    /// 32-bit two's-complement hex; the message becomes "msg: (0x80004005) &lt;system text&gt;".
    /// </summary>
    internal static Exception CreateComException(string msg, int hr)
    {
        string description = Marshal.GetExceptionForHR(hr).Message;
        string code = hr.ToString("X8");
        return new Exception(string.Format("{0}: (0x{1}) {2}", msg, code, description));
    }

    /// <summary>
    /// Live graphs pass an empty file name; file graphs pass live as false and no source filter.
    /// </summary>
    internal static unsafe bool BuildLiveGraph(CDSGraphManager* manager, bool live, bool keyFrameOnly, VideoFormat format, IBaseFilter* sourceFilter)
    {
        return jyu(manager, live, keyFrameOnly, format, sourceFilter, string.Empty);
    }

    internal static unsafe bool BuildFileGraph(CDSGraphManager* manager, string fileName, VideoFormat format, bool keyFrameOnly)
    {
        return jyu(manager, false, keyFrameOnly, format, null, fileName);
    }

    /// <summary>
    /// Opens the current-user key writable and returns if it is absent. Exceptions are swallowed
    /// per subkey, so one failed delete does not stop the rest.
    /// </summary>
    internal static unsafe void DeleteFfdshowRegistryKeys(CDSGraphManager* manager)
    {
        RegistryKey gnuKey = Registry.CurrentUser.OpenSubKey("Software\\GNU", true);
        if (gnuKey == null)
            return;

        foreach (string subKeyName in gnuKey.GetSubKeyNames())
        {
            if (subKeyName.StartsWith("ffdshow"))
            {
                try
                {
                    gnuKey.DeleteSubKeyTree(subKeyName, false);
                }
                catch (Exception)
                {
                }
            }
        }
        gnuKey.Close();
    }

    /// <summary>
    /// Copies values with their registry kinds, then recurses into subkeys, creating them under
    /// destKey. Opened subkeys are closed once copied.
    /// </summary>
    internal static void CopyRegistryKey(RegistryKey sourceKey, RegistryKey destKey)
    {
        // With either key null, nothing is copied.
        if (sourceKey == null || destKey == null)
            return;

        foreach (string valueName in sourceKey.GetValueNames())
        {
            // Passing the read kind keeps a DWORD a DWORD instead of letting SetValue infer the
            // type.
            RegistryValueKind kind = sourceKey.GetValueKind(valueName);
            object value = sourceKey.GetValue(valueName);
            destKey.SetValue(valueName, value, kind);
        }

        foreach (string subKeyName in sourceKey.GetSubKeyNames())
        {
            // Source subkeys open read-only; CreateSubKey opens an existing destination subkey or
            // makes one, and both are disposed after the recursive copy.
            using (RegistryKey sourceSubKey = sourceKey.OpenSubKey(subKeyName, false))
            using (RegistryKey destSubKey = destKey.CreateSubKey(subKeyName))
                CopyRegistryKey(sourceSubKey, destSubKey);
        }
    }

    /// <summary>
    /// Forwards to kap with fixed arguments.
    /// </summary>
    internal static unsafe void ResetGraph(CDSGraphManager* manager)
    {
        kap(manager, true, false);
    }

    internal static unsafe void ResetGraphState(CDSGraphManager* manager)
    {
        kap(manager, true, false);
    }

    /// <summary>
    /// Returns 0.1 for every property.
    /// </summary>
    internal static unsafe float GetPropertyValue(CDSGraphManager* manager, uint property)
    {
        return 0.1f;
    }

    /// <summary>
    /// The alpha value is not passed on; the call is the same as ResetGraph.
    /// </summary>
    internal static unsafe void SetGraphAlpha(CDSGraphManager* manager, float alpha)
    {
        kap(manager, true, false);
    }

    internal static unsafe MediaFilterRef* GetMediaFilterValue(NativeValueB* slot)
    {
        return *(MediaFilterRef**)slot;
    }

    /// <summary>
    /// Returns the slot's own address so a callee can store an interface pointer into it.
    /// </summary>
    internal static unsafe IMediaFilter** GetMediaFilterPointer(NativeValueB* slot)
    {
        return (IMediaFilter**)slot;
    }

    /// <summary>
    /// Clears the slot without releasing the pointer it held.
    /// </summary>
    internal static unsafe NativeValueB* ResetFilterSlot(NativeValueB* slot)
    {
        *(long*)slot = 0L;
        return slot;
    }

    internal static unsafe IPin* GetPinValue(NativeValueC* slot)
    {
        return *(IPin**)slot;
    }

    internal static unsafe IPin** GetPinPointer(NativeValueC* slot)
    {
        return (IPin**)slot;
    }

    internal static unsafe IReferenceClock* GetClockValue(NativeValueE* slot)
    {
        return *(IReferenceClock**)slot;
    }

    internal static unsafe IReferenceClock** GetClockPointer(NativeValueE* slot)
    {
        return (IReferenceClock**)slot;
    }

    internal static unsafe NativeValueE* ResetClockSlot(NativeValueE* slot)
    {
        *(long*)slot = 0L;
        return slot;
    }

    /// <summary>
    /// Negation of kcc over the stored pointer and ptr.
    /// </summary>
    internal static unsafe bool IsEventNotRaised(NativeValueA* slot, IMediaEventEx* ptr)
    {
        return !kcc(*(IMediaEventEx**)slot, ptr);
    }

    internal static unsafe bool IsEventRaised(NativeValueA* slot, IMediaEventEx* ptr)
    {
        return kcc(*(IMediaEventEx**)slot, ptr);
    }

    internal static unsafe IMediaEventEx* GetMediaEventValue(NativeValueA* slot)
    {
        return *(IMediaEventEx**)slot;
    }

    internal static unsafe EventExRef* GetEventExValue(NativeValueA* slot)
    {
        return *(EventExRef**)slot;
    }

    internal static unsafe IMediaEventEx** GetMediaEventPointer(NativeValueA* slot)
    {
        return (IMediaEventEx**)slot;
    }

    internal static unsafe NativeValueA* ResetEventSlot(NativeValueA* slot)
    {
        *(long*)slot = 0L;
        return slot;
    }

    internal static unsafe bool IsControlRunning(ControlSlot* slot, IMediaControl* ptr)
    {
        return kcd(*(IMediaControl**)slot, ptr);
    }

    internal static unsafe bool IsGraphNotBuilt(GraphBuilderHandle* slot, IGraphBuilder* ptr)
    {
        return !kce(*(IGraphBuilder**)slot, ptr);
    }

    internal static unsafe bool IsGraphBuilt(GraphBuilderHandle* slot, IGraphBuilder* ptr)
    {
        return kce(*(IGraphBuilder**)slot, ptr);
    }

    /// <summary>
    /// True when the slot holds any nonzero pointer.
    /// </summary>
    internal static unsafe bool HasClassFactory(ClassFactorySlot* slot)
    {
        return *(long*)slot != 0L;
    }

    /// <summary>
    /// A null factory raises E_POINTER through _com_issue_error; the null return follows only if
    /// that call returns.
    /// </summary>
    internal static unsafe IClassFactory* GetClassFactory(ClassFactorySlot* slot)
    {
        IClassFactory* factory = *(IClassFactory**)slot;
        if (factory != null)
            return factory;
        // E_POINTER
        _com_issue_error(unchecked((int)0x80004003));
        return null;
    }

    /// <summary>
    /// Hands the pointer over with no reference-count change: the source is zeroed so only the
    /// target holds it.
    /// </summary>
    internal static unsafe NativeMoveHandle* MoveComPointer(NativeMoveHandle* target, NativeMoveHandle* source)
    {
        *(long*)target = *(long*)source;
        *(long*)source = 0L;
        return target;
    }

    internal static unsafe bool HasComPointer(NativeMoveHandle* slot)
    {
        return *(long*)slot != 0L;
    }

    /// <summary>
    /// Same null handling as GetClassFactory, for the generic interface pointer.
    /// </summary>
    internal static unsafe IUnknown* GetComPointer(NativeMoveHandle* slot)
    {
        IUnknown* unknown = *(IUnknown**)slot;
        if (unknown != null)
            return unknown;
        // E_POINTER
        _com_issue_error(unchecked((int)0x80004003));
        return null;
    }

    /// <summary>
    /// Second placement overload, selected by a different tag type.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* where, NativeNewCd.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static double abs(double value)
    {
        return Math.Abs(value);
    }
}
