/*
 * Fills the native DSOP_INIT_INFO structure and owns the unmanaged memory its pointers refer to: a
 * block of scope structures, an array of attribute-name pointers and one UTF-16 string per
 * attribute. The structure from CreateInitInfo is usable only until Dispose frees that memory, so
 * the instance must outlive every native call that reads it.
 */
using System;
using System.Runtime.InteropServices;
using qualelia.Logging;

namespace qualelia.CaptureCAM.Utility
{
    public class ADInitInfo : IDisposable
    {
        //don't use explicit padding since it generates completely wrong
        //calcuations as to computation of sizeofs (myarch in this case).
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct DSOP_INIT_INFO
        {
            public uint cbSize;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzTargetComputer;
            public uint cDsScopeInfos;
            public IntPtr aDsScopeInfos;
            public uint flOptions;
            public uint cAttributesToFetch;
            public IntPtr apwzAttributeNames;
        }

        [Flags]
        private enum DSOP_INIT_FLAG
        {
            DSOP_FLAG_MULTISELECT = 1,
            DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK = 2
        };

        /// <summary>
        /// Contiguous block holding all scope structures; aDsScopeInfos points here.
        /// </summary>
        private IntPtr hglobalADsScopeInfos = IntPtr.Zero;
        /// <summary>
        /// Per-attribute string handles, kept so Dispose can free each one; pArrAttributes holds
        /// the same pointers in native form.
        /// </summary>
        private IntPtr[] pAttributes = null;
        private IntPtr pArrAttributes = IntPtr.Zero;

        public bool CreateInitInfo(string targetComputer, ADScope.DSOP_SCOPE_INIT_INFO[] infoes, bool bAllowSelectMultipleObjects, bool bTargetComputerIsDC, string[] attributes, out DSOP_INIT_INFO initInfo)
        {
            initInfo = new DSOP_INIT_INFO();
            initInfo.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_INIT_INFO));
            initInfo.pwzTargetComputer = targetComputer;
            // infoes must not be null; its Length is read before the try block.
            initInfo.cDsScopeInfos = (uint)infoes.Length;
            int size = Marshal.SizeOf(typeof(ADScope.DSOP_SCOPE_INIT_INFO)) * infoes.Length;
            hglobalADsScopeInfos = Marshal.AllocHGlobal(size);
            try
            {
                for (int i = 0; i < infoes.Length; i++)
                {
                    IntPtr ptr = IntPtr.Zero;
                    if (i > 0)
                    {
                        // Element i starts i marshaled structure sizes past the block start; for i
                        // = 0 the base pointer is used directly.
                        int ofs = i * Marshal.SizeOf(typeof(ADScope.DSOP_SCOPE_INIT_INFO));
                        ptr = IntPtr.Add(hglobalADsScopeInfos, ofs);
                    }
                    else
                    {
                        ptr = hglobalADsScopeInfos;
                    }
                    // fDeleteOld is false because the block is freshly allocated and holds no
                    // earlier structures to release.
                    Marshal.StructureToPtr(infoes[i], ptr, false);
                }
                initInfo.aDsScopeInfos = hglobalADsScopeInfos;
                DSOP_INIT_FLAG flag = 0;
                if (bAllowSelectMultipleObjects)
                    flag |= DSOP_INIT_FLAG.DSOP_FLAG_MULTISELECT;

                // Example: allowing multiselect on a target that is not a domain controller gives
                // flags 1 | 2 = 3.
                if (!bTargetComputerIsDC)
                    flag |= DSOP_INIT_FLAG.DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK;

                initInfo.flOptions = (uint)flag;
                // With no attributes the structure gets a zero count and a null pointer, and
                // nothing is allocated for them.
                if (attributes == null || attributes.Length == 0)
                {
                    initInfo.cAttributesToFetch = 0;
                    initInfo.apwzAttributeNames = IntPtr.Zero;
                    pAttributes = null;
                }
                else
                {
                    initInfo.cAttributesToFetch = (uint)attributes.Length;

                    pArrAttributes = Marshal.AllocHGlobal(IntPtr.Size * attributes.Length);
                    pAttributes = new IntPtr[attributes.Length];
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        pAttributes[i] = Marshal.StringToHGlobalUni(attributes[i]);
                        // Each slot holds one pointer written at i * IntPtr.Size, so with 8-byte
                        // pointers the second name's pointer sits at offset 8.
                        Marshal.WriteIntPtr(pArrAttributes, i * IntPtr.Size, pAttributes[i]);
                    }
                    initInfo.apwzAttributeNames = pArrAttributes;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.HandleSilent(ex, "ADInitInfo CreateInitInfo");
                // Strings already allocated are freed here, since Dispose skips them once
                // pAttributes is cleared.
                if (pAttributes != null)
                {
                    foreach (var p in pAttributes)
                    {
                        if (p != IntPtr.Zero)
                            Marshal.FreeHGlobal(p);
                    }
                }
                pAttributes = null;
                return false;
            }
        }

        /// <summary>
        /// Frees each block once and zeroes its field, so a repeated call frees nothing again. The
        /// scope block and pointer array left after a failed CreateInitInfo are also released here.
        /// </summary>
        public void Dispose()
        {
            if (hglobalADsScopeInfos != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(hglobalADsScopeInfos);
                hglobalADsScopeInfos = IntPtr.Zero;
            }
            if (pAttributes != null)
            {
                foreach (var p in pAttributes)
                {
                    if (p != IntPtr.Zero)
                        Marshal.FreeHGlobal(p);
                }
                pAttributes = null;
            }
            if (pArrAttributes != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pArrAttributes);
                pArrAttributes = IntPtr.Zero;
            }
        }
    }
}
