namespace qualelia.Support.Data.Software
{
	/// <summary>
	/// The qualelia products whose installed version can be read.
	/// </summary>
	public enum SoftwareProduct
	{
		Analyzer, Capture, CaptureEncoder, CaptureHmi, CaptureManager, CapturePlayer, CaptureScreenCam, CaptureServer,
		CmcBridge, CmcServer, DaVis, DatCoordinator, DatManager, DatawyzerIcc, DongleViewer, FilesLite, FilesPro,
		FilesV7Lite, FilesV7Pro, FobDDriver, HdServer, LicenseService, LicenseServiceV2, Logic, ManagementStudio,
		ManagementStudioAgent, Pda, PdaActiveX, PdaClient, PdaS7XplorerProxy, PdaServer, Rotate, Update, Vision
	}

	/// <summary>
	/// Bitness of an installed product; Unspecified when the product comes in one form only.
	/// </summary>
	public enum SoftwareBitness
	{
		Unspecified,
		Bit32,
		Bit64
	}
}
