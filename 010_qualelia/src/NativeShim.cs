// Stands in for the native functions of the mixed assembly that the built managed files call (memory, the
// player's graph, Win32 window calls, the pixel-layout converters). The graph functions hand on to the
// managed GraphStandIn; a null graph does nothing.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Filters.mp4;
using qualelia.CaptureCAM.PlayerComponents;

internal static unsafe partial class Module1
{
	/// <summary>
	/// Allocates n bytes of unmanaged memory and zero-fills them one byte at a time; release the
	/// block with delete or ker, which both use FreeHGlobal.
	/// </summary>
	internal static void* @new(ulong n)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)n);
		for (ulong i = 0; i < n; i++)
			p[i] = 0;
		return p;
	}

	/// <summary>
	/// A null pointer is ignored, and n is never read.
	/// </summary>
	internal static void delete(void* p, ulong n)
	{
		if (p != null)
			Marshal.FreeHGlobal((IntPtr)p);
	}

	/// <summary>
	/// Unlike delete, this passes the pointer to FreeHGlobal without a null check.
	/// </summary>
	internal static void ker(void* p) => Marshal.FreeHGlobal((IntPtr)p);

	internal static void hxd(NativeHandle* h) { }

	/// <summary>
	/// Puts the GCHandle of a new GraphStandIn into caller-owned memory; the Graph functions below
	/// recover it through GraphStandIn.From, and when that yields null they return false, 0 or
	/// nothing.
	/// </summary>
	internal static CDSGraphManager* GraphManagerConstruct(CDSGraphManager* mem, CCPlayer player)
	{
		mem->handle = new GraphStandIn(player).Handle;
		return mem;
	}

	internal static void GraphDestroy(CDSGraphManager* g) => GraphStandIn.From(g)?.Destroy();

	internal static void GraphStop(CDSGraphManager* g) => GraphStandIn.From(g)?.Stop();

	internal static bool GraphIsRunning(CDSGraphManager* g) => GraphStandIn.From(g)?.IsRunning ?? false;

	internal static void GraphRefreshDisplay(CDSGraphManager* g, bool a, bool b) => GraphStandIn.From(g)?.Refresh();

	internal static long GraphGetCurrentTimeCode(CDSGraphManager* g) => GraphStandIn.From(g)?.CurrentTimeCode ?? 0;

	internal static long GraphGetSeekTimeCode(CDSGraphManager* g) => GraphStandIn.From(g)?.SeekTimeCode ?? 0;

	/// <summary>
	/// When there is no graph, b keeps whatever value it already held.
	/// </summary>
	internal static void GraphGetCurrentImage(CDSGraphManager* g, ref Bitmap b)
	{
		GraphStandIn graph = GraphStandIn.From(g);
		if (graph != null)
			b = graph.GetCurrentImage();
	}

	/// <summary>
	/// True only when a graph exists and its mask is non-null.
	/// </summary>
	internal static bool GraphHasPrivacyMask(CDSGraphManager* g) => GraphStandIn.From(g)?.PrivacyMask != null;

	internal static void GraphSetPrivacyMask(CDSGraphManager* g, Bitmap m)
	{
		GraphStandIn graph = GraphStandIn.From(g);
		if (graph != null)
			graph.PrivacyMask = m;
	}

	internal static void GraphDetachReplaySlave(CDSGraphManager* g) => GraphStandIn.From(g)?.DetachFromMaster();

	internal static void VideoMode(CDSGraphManager* g, int rotation, bool flip) => GraphStandIn.From(g)?.SetVideoMode(rotation, flip);

	internal static bool IsThereChosenRenderer(CDSGraphManager* g) => GraphStandIn.From(g)?.IsBuilt ?? false;

	/// <summary>
	/// Setting shows the overlay at the given alpha; resetting hides it and passes an alpha of 1.
	/// </summary>
	internal static void SetGraphAlpha(CDSGraphManager* g, float a) => GraphStandIn.From(g)?.ShowOverlay(true, a);

	internal static void ResetGraphAlpha(CDSGraphManager* g) => GraphStandIn.From(g)?.ShowOverlay(false, 1f);

	// VMR9 ProcAmp ranges: brightness 1, contrast 2, hue 4, saturation 8
	internal static float get_ImageAdjustmentMinimum(CDSGraphManager* g, uint prop) => prop == 1 ? -100f : prop == 4 ? -180f : 0f;

	/// <summary>
	/// Brightness tops out at 100 and hue at 180; contrast, saturation and any other code top out
	/// at 10. Defaults are 0 for brightness and hue and 1 for the rest, so contrast starts at 1 in
	/// its 0 to 10 range.
	/// </summary>
	internal static float get_ImageAdjustmentMaximum(CDSGraphManager* g, uint prop) => prop == 1 ? 100f : prop == 4 ? 180f : 10f;

	internal static float get_ImageAdjustmentDefault(CDSGraphManager* g, uint prop) => prop == 1 || prop == 4 ? 0f : 1f;

	internal static void set_ImageAdjustment(CDSGraphManager* g, uint prop, float v) => GraphStandIn.From(g)?.SetImageAdjustment(prop, v);

	/// <summary>
	/// Resolves only handles that belong to this process's WinForms controls; flags are ignored,
	/// and an unknown handle yields null.
	/// </summary>
	internal static HWND__* GetAncestor(HWND__* h, uint flags)
	{
		Control top = Control.FromHandle((IntPtr)h)?.TopLevelControl;
		return top == null ? null : (HWND__*)top.Handle;
	}

	/// <summary>
	/// Always returns null, never the window that previously had focus.
	/// </summary>
	internal static HWND__* SetFocus(HWND__* h)
	{
		Control.FromHandle((IntPtr)h)?.Focus();
		return null;
	}

	/// <summary>
	/// Only right and bottom are set, from the client size; left and top stay 0. Returns 0 when no
	/// control owns the handle and 1 otherwise.
	/// </summary>
	internal static int GetClientRect(HWND__* h, tagRECT* r)
	{
		Control control = Control.FromHandle((IntPtr)h);
		if (control == null)
			return 0;
		*r = new tagRECT { right = control.ClientSize.Width, bottom = control.ClientSize.Height };
		return 1;
	}

	// net48 has no hardware intrinsics: the AVX2 and SSE entry points share one plain loop each.
	internal static bool IsAvx2Supported() => false;

	internal static void PlannaeRGBToPackedBGRAAvx2(byte* r, byte* g, byte* b, byte* bgra, ulong n) => PlannaeRGBToPackedBGRASSE(r, g, b, bgra, n);

	/// <summary>
	/// n counts pixels, so bgra needs 4*n bytes; alpha is forced to 255. For example, r=10, g=20,
	/// b=30 becomes the bytes 30, 20, 10, 255.
	/// </summary>
	internal static void PlannaeRGBToPackedBGRASSE(byte* r, byte* g, byte* b, byte* bgra, ulong n)
	{
		for (ulong i = 0; i < n; i++, bgra += 4)
		{
			bgra[0] = b[i]; bgra[1] = g[i]; bgra[2] = r[i]; bgra[3] = 255;
		}
	}

	internal static void PackedBGRAToPackedBGRAvx2(byte* bgra, byte* bgr, int n) => PackedBGRAToPackedBGRSSE(bgra, bgr, n);

	/// <summary>
	/// Keeps B, G, R and drops each fourth (alpha) byte; bgr needs 3*n bytes.
	/// </summary>
	internal static void PackedBGRAToPackedBGRSSE(byte* bgra, byte* bgr, int n)
	{
		for (int i = 0; i < n; i++, bgra += 4, bgr += 3)
		{
			bgr[0] = bgra[0]; bgr[1] = bgra[1]; bgr[2] = bgra[2];
		}
	}

	internal static void PackedBGRAToPlanarRGBAvx2(byte* bgra, byte* r, byte* g, byte* b, int n) => PackedBGRAToPlanarRGBSSE(bgra, r, g, b, n);

	/// <summary>
	/// The planes are passed in R, G, B order while the packed source is B, G, R, so each byte goes
	/// to the matching plane and alpha is discarded.
	/// </summary>
	internal static void PackedBGRAToPlanarRGBSSE(byte* bgra, byte* r, byte* g, byte* b, int n)
	{
		for (int i = 0; i < n; i++, bgra += 4)
		{
			b[i] = bgra[0]; g[i] = bgra[1]; r[i] = bgra[2];
		}
	}

	internal static void PackedBGRToPlanarRGBAvx2(byte* bgr, byte* r, byte* g, byte* b, int n) => PackedBGRToPlanarRGBSSE(bgr, r, g, b, n);

	internal static void PackedBGRToPlanarRGBSSE(byte* bgr, byte* r, byte* g, byte* b, int n)
	{
		for (int i = 0; i < n; i++, bgr += 3)
		{
			b[i] = bgr[0]; g[i] = bgr[1]; r[i] = bgr[2];
		}
	}

	internal static void PackedBGRToPackedBGRAAvx2(byte* bgr, byte* bgra, int n) => PackedBGRToPackedBGRASSE(bgr, bgra, n);

	/// <summary>
	/// Adds an opaque alpha of 255 after each B, G, R triple; bgra needs 4*n bytes.
	/// </summary>
	internal static void PackedBGRToPackedBGRASSE(byte* bgr, byte* bgra, int n)
	{
		for (int i = 0; i < n; i++, bgr += 3, bgra += 4)
		{
			bgra[0] = bgr[0]; bgra[1] = bgr[1]; bgra[2] = bgr[2]; bgra[3] = 255;
		}
	}
}
