namespace qualelia.Support.Data.Software
{
	/// <summary>
	/// Information about an qualelia software.
	/// </summary>
	public class SoftwareInformation
	{
		#region Properties

		/// <summary>
		/// Bitness of the software.
		/// </summary>
		public SoftwareBitness Bitness { get; internal set; }

		/// <summary>
		/// The Product.
		/// </summary>
		public SoftwareProduct Product { get; internal set; }

		/// <summary>
		/// Software Version.
		/// </summary>
		public string Version { get; internal set; }

		#endregion Properties

		public SoftwareInformation(SoftwareProduct product, SoftwareBitness bitness, string version)
		{
			this.Bitness = bitness;
			this.Product = product;
			this.Version = version;
		}
	}
}
