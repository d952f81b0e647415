// Opaque stand-ins for the native types of the mixed assembly (the DirectShow graph managers, Win32 handles and
// rectangles, the encoder and source filters, the MP4 muxer). Managed code only passes pointers to them.
using System;
using System.Runtime.InteropServices;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.PlayerComponents;

/// <summary>The player's graph: handle is the GCHandle of its GraphStandIn.</summary>
public struct CDSGraphManager
{
	internal IntPtr handle;
}

/// <summary>Same layout as CDSGraphManager (EmbeddedPlayer casts one to the other).</summary>
internal struct CEmbeddedDSGraphManager
{
	internal IntPtr handle;
	private Guid subType;
	private bool flag;

	public CEmbeddedDSGraphManager(EmbeddedPlayer player, Guid subType, bool flag)
	{
		handle = new GraphStandIn(player, subType, flag).Handle;
		this.subType = subType;
		this.flag = flag;
	}
}

internal struct HWND__ { }

[StructLayout(LayoutKind.Sequential)]
internal struct tagRECT
{
	public int left, top, right, bottom;
}

internal struct CRect
{
	public tagRECT r;
}

internal struct CEncoderFilter { }
internal struct CEncoderOutputPin { }
internal struct CLiveSourceFilter { }
internal struct CReplaySourceFilter { }

namespace qualelia.CaptureCAM.Filters.mp4.muxer
{
	public struct Mpeg4Mux { }
}
