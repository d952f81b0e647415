/*
 * Chooses between AVX2 and SSE versions of pixel-layout conversions between planar R/G/B planes
 * and packed BGRA or BGR, and between BGRA and BGR. The choice is made once, from
 * Module1.IsAvx2Supported, when the class initializes. Each method passes its pointers and count
 * through unchanged, so buffer sizes are left to the caller.
 */
using System.Runtime.CompilerServices;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Exposes the same AVX2 check as a static field that is not read-only.
    /// </summary>
    public static class GeneralUtilities
    {
        public static bool IsAvx2Supported = Module1.IsAvx2Supported();
    }

    public static unsafe class ColorConverterHw
    {
        /// <summary>
        /// Evaluated once during static initialization; every call afterwards uses the same branch.
        /// </summary>
        public static readonly bool IsAvx2Supported = Module1.IsAvx2Supported();

        /// <summary>
        /// Only this pair takes the count as ulong, so channelSize is cast before the call.
        /// </summary>
        public static void PlanarRGBToPackedBGRA(byte* pR, byte* pG, byte* pB, byte* pBGRA, int channelSize)
        {
            if (IsAvx2Supported)
                Module1.PlannaeRGBToPackedBGRAAvx2(pR, pG, pB, pBGRA, (ulong)channelSize);
            else
                Module1.PlannaeRGBToPackedBGRASSE(pR, pG, pB, pBGRA, (ulong)channelSize);
        }

        public static void PackedBGRAToPackedBGR(byte* pBGRA, byte* pBGR, int pixelCount)
        {
            if (IsAvx2Supported)
                Module1.PackedBGRAToPackedBGRAvx2(pBGRA, pBGR, pixelCount);
            else
                Module1.PackedBGRAToPackedBGRSSE(pBGRA, pBGR, pixelCount);
        }

        public static void PackedBGRAToPlanarRGB(byte* pBGRA, byte* pR, byte* pG, byte* pB, int pixelCount)
        {
            if (IsAvx2Supported)
                Module1.PackedBGRAToPlanarRGBAvx2(pBGRA, pR, pG, pB, pixelCount);
            else
                Module1.PackedBGRAToPlanarRGBSSE(pBGRA, pR, pG, pB, pixelCount);
        }

        public static void PackedBGRToPlanarRGB(byte* pBGR, byte* pR, byte* pG, byte* pB, int pixelCount)
        {
            if (IsAvx2Supported)
                Module1.PackedBGRToPlanarRGBAvx2(pBGR, pR, pG, pB, pixelCount);
            else
                Module1.PackedBGRToPlanarRGBSSE(pBGR, pR, pG, pB, pixelCount);
        }

        public static void PackedBGRToPackedBGRA(byte* pBGR, byte* pBGRA, int pixelCount)
        {
            if (IsAvx2Supported)
                Module1.PackedBGRToPackedBGRAAvx2(pBGR, pBGRA, pixelCount);
            else
                Module1.PackedBGRToPackedBGRASSE(pBGR, pBGRA, pixelCount);
        } 
    }
}
