using qualelia.CaptureCAM.Data;

namespace qualelia.CaptureCAM.Streaming
{
	/// <summary>A frame source of the graph: the stream sinks and the local sources.</summary>
	internal interface INetworkSink
	{
		CVideoFrame GetNextFrame();
		void UnBlock();
		void ClearBuffer();
		void KeepAlive();
		void Close();
	}
}
