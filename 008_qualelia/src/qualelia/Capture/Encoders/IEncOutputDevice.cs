namespace qualelia.Capture.Encoders
{
	/// <summary>
	/// The owner of an encoder: receives recoverable warnings, fatal errors and the loss of the encoder.
	/// </summary>
	public interface IEncOutputDevice
	{
		void OnEncoderWarning(string message);

		void OnEncoderError(string message);

		void OnEncoderLost();
	}
}
