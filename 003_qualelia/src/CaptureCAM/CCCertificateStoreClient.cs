/*
 * Acts as a WCF client for a remote certificate store reached over net.tcp, forwarding most
 * interface methods straight to the service channel with nothing added. The static constructor
 * builds one shared binding and an endpoint pattern. Each instance fills in a host name and then
 * raises the serializer's object-graph limit before the channel is used. Available, PathToUnc and
 * SetPeriodicUpdate are answered locally with no remote call. UploadCertificateFile and
 * DownloadToClientTempFile move file bytes between local disk and the service.
 */
using qualelia.CertificateStore;
using qualelia.CertificateStore.Proxy;
using qualelia.Utility;
using qualelia.Logging;
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace qualelia.CaptureCAM
{
	public class CCCertificateStoreClient : ClientBase<ICCCertificateStore>,
		ICertificateManagerJsonProxy,
		ICertificateJsonProxy,
		IDisposable
	{
		static CCCertificateStoreClient()
		{
			// Unsecured TCP binding shared by every instance; incoming messages and buffers are
			// capped at 20 MB, so a larger reply from the store fails instead of being read.
			binding = new NetTcpBinding(SecurityMode.None, false)
			{
				OpenTimeout = TimeSpan.FromSeconds(10),
				CloseTimeout = TimeSpan.FromSeconds(5),
				SendTimeout = TimeSpan.FromSeconds(60), 
				ReceiveTimeout = TimeSpan.FromSeconds(600),
				MaxReceivedMessageSize = 20 * 1024 * 1024, //20 MB
				MaxBufferSize = 20 * 1024 * 1024, //20 MB
				MaxBufferPoolSize = 4 * 1024 * 1024, //4MB
				ReaderQuotas = XmlDictionaryReaderQuotas.Max,
				MaxConnections = 100
			};
			endpoint = "net.tcp://{0}:14809/CCCertificateStore";
		}

		/// <summary>
		/// Public and static, so every instance constructed later uses whatever binding this field
		/// holds at that moment.
		/// </summary>
		public static NetTcpBinding binding;
		public static string endpoint;

		public DateTime LastChangeTime
		{
			get
			{
				// Each read of this property is a remote call, so it can block or throw
				// communication errors.
				return Channel.GetLastChangeTime();
			}
		}
		public bool Available 
		{ 
			get 
			{ 
				// Always true; no connection is checked.
				return true;
			} 
		}

		public string ServerAddress 
		{
			get;
		}

		public CCCertificateStoreClient() : this("localhost")
		{
		}

		/// <summary>
		/// The parameterless constructor passes "localhost" as the address.
		/// </summary>
		public CCCertificateStoreClient(string address) : base(binding, new EndpointAddress(string.Format(endpoint, address)))
		{
			ServerAddress = address;
			// Done in the constructor, before Channel is first used, because serializer behaviours
			// are applied when the channel factory opens.
			SetMaxItemsInObjectGraph(ChannelFactory, 5000000);
		}

		private void SetMaxItemsInObjectGraph(ChannelFactory factory, int maxItems)
		{
			foreach (OperationDescription desc in factory.Endpoint.Contract.Operations)
			{
				DataContractSerializerOperationBehavior dataContractBehavior =
					desc.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
				// Operations that do not use the data contract serializer have no such behaviour
				// and are left unchanged.
				if (dataContractBehavior != null)
				{
					dataContractBehavior.MaxItemsInObjectGraph = maxItems;
				}
			}
		}

		#region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Close throws on a faulted channel, so a faulted channel is aborted instead; any
                // failure while closing also falls back to Abort.
                if (InnerChannel.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    InnerChannel.Close();
                }
                else
                {
                    InnerChannel.Abort();
                }
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception ex)
            {
                InnerChannel.Abort();
                qualeliaLogger.DebugFormat("Unexpected exception in CCDiagnosticsClient::Dispose: {0}", ex);
            }
        }
		#endregion

		#region ICertificateManagerJsonProxy Members

		public string AddCertificate(string addCertificateArgs)
		{
			return Channel.AddCertificate(addCertificateArgs);
		}

		public CertificateExportState? ExportCertificate(string exportCertificateArgs)
		{
			return Channel.ExportCertificate(exportCertificateArgs);
		}

		public string GetCertificateUsage(string thumbprint)
		{
			return Channel.GetCertificateUsage(thumbprint);
		}

		public bool RemoveCertificate(string thumbprint)
		{
			return Channel.RemoveCertificate(thumbprint);
		}

		#endregion

		#region ICertificateJsonProxy Members
		public bool EditCertificate(string cEditCertificateArgs)
		{
			return Channel.EditCertificate(cEditCertificateArgs);
		}

		public string GenerateCertificate(string cGenerateCertificateArgs)
		{
			return Channel.GenerateCertificate(cGenerateCertificateArgs);
		}
		#endregion

		public string[] GetCertificates()
		{
			return Channel.GetCertificates();
		}
		#region ICertificateStore Members

		public string PathToUnc(string fileName, bool convertLocal)
		{
			// Returns the name unchanged; no UNC conversion takes place and convertLocal is
			// ignored.
			return fileName;
		}

		public bool UploadCertificateFile(string certPath)
		{
			// The whole file is read into memory and sent as one message together with its path.
			var certificateBytes = System.IO.File.ReadAllBytes(certPath);
			return Channel.UploadCertificateFile(certificateBytes, certPath);
		}

		/// <summary>
		/// Does nothing for this remote store.
		/// </summary>
		public void SetPeriodicUpdate()
		{
		}

		/// <summary>
		/// Writes the bytes returned by the service to a fixed name in the temp folder, e.g.
		/// Export.pfx when includePrivateKey is true, and returns that path; each call overwrites
		/// the previous export of the same kind.
		/// </summary>
		public string DownloadToClientTempFile(bool includePrivateKey)
		{
			var exportBytes = Channel.DownloadToClientTempFile(includePrivateKey);

			// create local temp doc for pfx (with private key) and cer (without private key)
			string fileName = "Export." + (includePrivateKey ? "pfx" : "cer");
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
			string tempDir = System.IO.Path.GetDirectoryName(tempFile);
			// The temp folder is created if it is missing, so WriteAllBytes does not fail on a
			// missing directory.
			if (!System.IO.Directory.Exists(tempDir))
			{
				System.IO.Directory.CreateDirectory(tempDir);
			}
			System.IO.File.WriteAllBytes(tempFile, exportBytes);
			return tempFile;
		}

		public HashSet<string> GetValidThumprints()
		{
			return Channel.GetValidThumprints();
		}
		#endregion
	}
}
