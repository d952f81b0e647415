/*
 * Diagnostic requests and a service client that sends them. DiagnoseRequest carries the request
 * kind and parameters as a data contract, and SimpleDiagnoseRequestComparer matches requests by
 * kind and RequestId. CCDiagnoseProvider is a ClientBase over net.tcp on port 14809 that sends a
 * whole list of requests in one call and gets back a list of byte arrays. DoRequestAsync runs that
 * same call on a task, and Dispose closes the channel, or aborts it if it is faulted or closing
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class DiagnoseRequest
    {
        [DataMember]
        public CCDiagnoseType Type;

        [DataMember]
        public string CameraId;

        [DataMember]
        public int Address;

        [DataMember]
        public int Size;

        [DataMember]
        public int Period;

        /// <summary>
        /// Holds the full request kind as an int; Type holds it only for small values (see
        /// RequestType).
        /// </summary>
        [DataMember]
        public int requestType;

        [DataMember]
        public object Extra;

        /// <summary>
        /// Unique id to be supplied from the outside to link the request and response together
        /// </summary>
        public int RequestId;

        /// <summary>
        /// The setter always stores the int. It copies the value into Type only when its number is
        /// 3 or less, so higher kinds leave Type at its previous value. Example: setting kind 5
        /// stores 5 here and leaves Type unchanged.
        /// </summary>
        public CCDiagnoseType RequestType
        {
            get
            {
                return (CCDiagnoseType)requestType;
            }
            set
            {
                requestType = (int)value;
                if ((int)value <= 3)
                    Type = value;
            }
        }

        public DiagnoseRequest()
        {
            RequestId = -1;
        }

        public DiagnoseRequest(CCDiagnoseType type, int requestId = -1)
        {
            RequestType = type;
            RequestId = requestId;
        }
    }

    /// <summary>
    /// Requests match when RequestType and RequestId are equal; for SNMPGetObjectInfo the Extra
    /// text must match as well. Type, CameraId, Address, Size and Period are not compared.
    /// </summary>
    public class SimpleDiagnoseRequestComparer : IEqualityComparer<DiagnoseRequest>
    {
        public bool Equals(DiagnoseRequest x, DiagnoseRequest y)
        {
            if (x == null && y == null)
                return true;
            if (x == null || y == null)
                return false;
            if (x.RequestType != y.RequestType)
                return false;
            if (x.RequestId != y.RequestId)
                return false;
            if (x.RequestType == CCDiagnoseType.SNMPGetObjectInfo)
            {
                return (x.Extra as string).Equals(y.Extra as string);
            }
            return true;
        }

        public int GetHashCode(DiagnoseRequest obj)
        {
            // Uses only the fields Equals compares, so requests that are equal give the same hash.
            int result = obj.RequestType.GetHashCode() + obj.RequestId.GetHashCode();
            if (obj.RequestType == CCDiagnoseType.SNMPGetObjectInfo)
                result += (obj.Extra as string).GetHashCode();
            return result;
        }
    }


    public class CCDiagnoseProvider : ClientBase<ICCDiagnoseProvider>, ICCDiagnoseProvider, IDisposable
    {
        static CCDiagnoseProvider()
        {
            // CacheSetting.AlwaysOn is not set: Mono's ClientBase has no CacheSetting
        }
        /// <summary>
        /// One static binding is shared by every instance: no security, 10-second open, send and
        /// receive timeouts, and messages and buffers of up to 20971520 bytes (20 MiB).
        /// </summary>
        static readonly NetTcpBinding binding = new NetTcpBinding(SecurityMode.None, false)
        {
            OpenTimeout = TimeSpan.FromSeconds(10),
            CloseTimeout = TimeSpan.FromSeconds(5),
            ReceiveTimeout = TimeSpan.FromSeconds(10),
            SendTimeout = TimeSpan.FromSeconds(10),
            MaxReceivedMessageSize = 20971520,
            MaxBufferSize = 20971520,
            MaxBufferPoolSize = 4194304,
            ReaderQuotas = XmlDictionaryReaderQuotas.Max,
            MaxConnections = 100
        };
        /// <summary>
        /// The host name is inserted at {0}; the port and service path are fixed.
        /// </summary>
        static readonly string endpoint = "net.tcp://{0}:14809/CCDiagnoseProvider";

        public CCDiagnoseProvider()
            : this("localhost")
        {
        }

        public CCDiagnoseProvider(string address)
            : base(binding, new EndpointAddress(string.Format(endpoint, address)))
        {
        }

        public List<byte[]> DoRequest(List<DiagnoseRequest> request)
        {
            // All requests go in one round trip; the returned list comes straight from the
            // service.
            return Channel.DoRequest(request);
        }

        /// <summary>
        /// Runs the blocking DoRequest on a task from the default factory, so a fault or timeout
        /// comes back through the task rather than being thrown at this call.
        /// </summary>
        public Task<List<byte[]>> DoRequestAsync(List<DiagnoseRequest> requests)
        {
            return Task<List<byte[]>>.Factory.StartNew(() => {
                return DoRequest(requests);
            });
        }

        public void Dispose()
        {
            SafeClose();
        }

        /// <summary>
        /// A faulted channel cannot be closed cleanly, so it is aborted. If Close throws, the
        /// channel is aborted as well, and only exceptions that are not communication or timeout
        /// errors are logged.
        /// </summary>
        public void SafeClose()
        {
            try
            {
                if (InnerChannel.State != CommunicationState.Faulted)
                    InnerChannel.Close();
                else
                    InnerChannel.Abort();
            }
            catch (CommunicationException)
            {
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception e)
            {
                InnerChannel.Abort();
                qualeliaLogger.DebugFormat("Unexpected exception in CCDiagnoseServer::SafeClose: {0}", e);
            }
        }
    }
}
