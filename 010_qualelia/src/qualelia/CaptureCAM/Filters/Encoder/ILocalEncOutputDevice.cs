namespace qualelia.CaptureCAM.Filters.Encoder
{
	/// <summary>
	/// An encoder owner that is also told of each frame before it is encoded.
	/// </summary>
	internal interface ILocalEncOutputDevice : qualelia.Capture.Encoders.IEncOutputDevice
	{
		bool AnnounceFrame(FrameInfo frameInfo);
	}
}
