/*
 * Creates a WCF proxy for a file-retrieve service on port 14809 of a given host and returns a
 * remote file's contents as a stream. The proxy uses unsecured net.tcp. A static constructor
 * builds one streamed binding and one endpoint template that every instance shares, so changing
 * either affects all clients created afterwards. Dispose routes to SafeClose, which closes the
 * channel or falls back to aborting it.
 */
using qualelia.Logging;
using System;
using System.ServiceModel;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public class CCFileRetrieveClient : System.ServiceModel.ClientBase<ICCFileRetrieve>, ICCFileRetrieve, System.IDisposable
    {
        public const int ReceivedMessageSizeReserve = 20 * 1024 * 1024;//20mb
        /// <summary>
        /// The cap on a whole streamed message is 524,288,000 + 20,971,520 = 545,259,520 bytes.
        /// </summary>
        public const int MaximumReceivedMessageSizePlusReserve = 500 * 1024 * 1024 + ReceivedMessageSizeReserve; //520mb

        public static NetTcpBinding binding;
        public static string endpoint;
        static CCFileRetrieveClient()
        {
            binding = new NetTcpBinding(SecurityMode.None, false);
            binding.OpenTimeout = TimeSpan.FromSeconds(5.0);
            binding.CloseTimeout = TimeSpan.FromSeconds(5.0);
            binding.ReceiveTimeout = TimeSpan.FromSeconds(10.0 * 60.0);
            binding.SendTimeout = TimeSpan.FromSeconds(10.0 * 60.0);
            binding.MaxReceivedMessageSize = MaximumReceivedMessageSizePlusReserve;
            // In streamed mode only the message headers are buffered, so this buffer can stay at
            // the 20 MB reserve instead of the full message limit.
            binding.MaxBufferSize = ReceivedMessageSizeReserve;
            binding.MaxBufferPoolSize = 4 * 1024 * 1024;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            binding.MaxConnections = 100;
            binding.TransferMode = TransferMode.Streamed;
            
            // The address constructor fills {0} with the host name; the parameterless constructor
            // passes localhost.
            endpoint = "net.tcp://{0}:14809/CCFileRetrieve";
        }

        public CCFileRetrieveClient()
            :this("localhost")
        { }

        public CCFileRetrieveClient(string address)
            :base(binding, new EndpointAddress(string.Format(endpoint, address)))
        { }

		public void SafeClose()
		{
			try
			{
				// A faulted channel cannot close gracefully, so it is aborted. A Close that throws
				// also ends in Abort, and only unexpected exception types are logged.
				if (InnerChannel.State != CommunicationState.Faulted)
					InnerChannel.Close();
				else
					InnerChannel.Abort();
			}
			catch (CommunicationException )
			{
				InnerChannel.Abort();
            }
            catch (System.TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception ex)
			{
				InnerChannel.Abort();
				qualeliaLogger.DebugFormat("Unexpected exception in CCFileRetrieveClient::SafeClose: {0}", ex);
			}
		}

		public void Dispose()
		{
			SafeClose();
		}

        #region ICCFileRetrieve Members

        public System.IO.Stream RetrieveFile(string path)
        {
            return Channel.RetrieveFile(path);
        }
        #endregion
    }
}
