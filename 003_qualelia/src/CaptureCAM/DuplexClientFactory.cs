/*
 * Defines the data contracts and event arguments exchanged with the CCManagement service, a duplex
 * client for it, and a static helper that reaches clients by id. CCManagementDuplexClient creates
 * its channel and calls Connect in its constructor. It sends each call by operation name through
 * ExecuteMethod and turns the untyped results into strings, booleans, integers or
 * CCManagementResult. When the channel closes it disconnects first, and it reports error closes
 * and disconnect errors to its ICCManagementMonitor. CCManagementDuplexClientFactory looks a
 * client up with DuplexClientFactory.GetClient, throws when none matches, forwards the call, and
 * hands out callback ids from one shared counter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CCManagementResult
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Succeeded { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Error { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class ValidationMessage
    {        
        /// <summary>
        /// Chains to the full constructor with both subtree ids 0 and an empty token.
        /// </summary>
        public ValidationMessage(int msgType, string message, int level, bool overwrite) : this(msgType, message, level, overwrite, 0, 0) { }
        public ValidationMessage(int msgType, string message, int level, bool overwrite, int subTreeId, int parentSubTreeId) : this(msgType, message, level, overwrite, subTreeId, parentSubTreeId, "")
        {
        }

        public ValidationMessage(int msgType, string message, int level, bool overwrite, int subTreeId, int parentSubTreeId, string token)
        {
            MessageType = msgType;
            Message = message;
            Level = level;
            Overwrite = overwrite;
            SubTreeId = subTreeId;
            ParentSubTreeId = parentSubTreeId;
            Token = token;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MessageType;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Overwrite;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SubTreeId;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentSubTreeId;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token;

        public override string ToString()
        {
            // The cast shows the enum member name, e.g. "MessageType = FORMATTEDCONTENT"; a number
            // with no matching member prints as the number.
            return string.Format("MessageType = {0}; Message = {1}", (ValidationMessageType)MessageType, Message);
        }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class GigECameraInformation
    {
        /// <summary>
        /// Strings start empty rather than null; the numeric fields would be zero either way.
        /// </summary>
        public GigECameraInformation()
        {
            CameraVendor = string.Empty;
            CameraModel = string.Empty;
            UserDefinedName = string.Empty;
            MACAddress = 0;
            MaxWidth = 0;
            MaxHeight = 0;
            MaxFramerate = 0;
            MinWidth = 0;
            MinHeight = 0;
            MinFramerate = 0;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CameraVendor;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CameraModel;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserDefinedName;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long MACAddress;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Framerate;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxWidth;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxHeight;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MaxFramerate;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinWidth;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinHeight;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MinFramerate;
    }

    public class CCManagementCallbackEventArgs : EventArgs
    {
        public CCManagementCallbackEventArgs(int id)
        {
            Id = id;
        }

        public readonly int Id;
    }

    public class CCManagementCallbackReportEventArgs : CCManagementCallbackEventArgs
    {
        public CCManagementCallbackReportEventArgs(int id, ValidationMessage[] messages)
            : base(id)
        {
            Messages = messages;
        }

        public CCManagementCallbackReportEventArgs(int id, string errorMsg) : base(id)
        {
            // Wraps a plain error text as a single formatted-content message at level 0 that does
            // not overwrite.
            Messages = new ValidationMessage[] { new ValidationMessage((int)ValidationMessageType.FORMATTEDCONTENT, errorMsg, 0, false)};
        }

        public readonly ValidationMessage[] Messages;
    }


    class CCManagementDuplexClient : qualeliaDuplexClient<ICCManagement>, ICCManagement
    {
        public CCManagementDuplexClient(ICCManagementMonitor serviceMonitor)
            : this("", serviceMonitor)
        { }

        /// <summary>
        /// The monitor supplies the channel callback, and a null monitor gives a null callback.
        /// ServiceMonitor is assigned only after the chained constructor has created the channel
        /// and called Connect, so it is still null during those steps.
        /// </summary>
        public CCManagementDuplexClient(string host, ICCManagementMonitor serviceMonitor)
            : this(host, serviceMonitor != null ? serviceMonitor.ChannelCallback : null)
        {
            ServiceMonitor = serviceMonitor;
        }

        public CCManagementDuplexClient(ICCManagementCallback oCallback)
            : this("", oCallback)
        { }

        public CCManagementDuplexClient(string host, ICCManagementCallback oCallback)
            : base(host, "CCManagement", "Ping")
        {
            if (CreateChannel(host, oCallback))
            {                
                Connect(System.Environment.MachineName + @"\" + System.Environment.UserName);
            }
            else
            {
                throw new Exception(string.Format("Could not connect to the service endpoint CCManagement  of <<{0}>>", host));
            }
        }

        protected override void OnChannelFactoryClosing()
        {
            base.OnChannelFactoryClosing();

            try
            {
                // The server is told about the disconnect before the channel factory closes; a
                // failure is logged silently so that closing goes on.
                Disconnect();
            }
            catch (Exception ex)
            {
                Utility.Logging.HandleSilent(ex, "CCManagementDuplexClient Error when calling Disconnect from server {0}: {1}", address, ex.Message);
            }
        }

		protected override void OnChannelFactoryClosed(bool bOriginatedByError)
		{
			base.OnChannelFactoryClosed(bOriginatedByError);
			// Only closes caused by an error reach the monitor; a normal close does not.
			if (bOriginatedByError && ServiceMonitor != null)
			{
				ServiceMonitor.OnForciblyClosed();
			}
		}

		protected override void OnChannelFactoryDisconnectError(Exception ex)
		{
			base.OnChannelFactoryDisconnectError(ex);
			// Null exceptions are not passed on to the monitor.
			if (ex != null && ServiceMonitor != null)
			{
				ServiceMonitor.OnException(ex);
			}
		}

		public ICCManagementMonitor ServiceMonitor
		{
			get;
		}

		public void Connect(string clientName) 
        {
            ExecuteMethod("Connect", clientName);
        }
        public void Disconnect()
        {
            ExecuteMethod("Disconnect");
        }
        public void Ping()
        {
            ExecuteMethod("Ping");
        }
        public string GetConfiguration()
        {
            object oResult = ExecuteMethod("GetConfiguration");            
            // A null result becomes an empty string; any other result is converted with ToString.
            return oResult == null ? string.Empty : oResult.ToString();
        }
        public void ApplyConfiguration(string newConfiguration, int callbackId, Guid sessionId)
        {
			if (ServiceMonitor != null)
			{
                //guard in ccrecording for changes of cameratype as during ApplyConfigruation the record-state can become false temporarily
                //during initialization this is a problem
				ServiceMonitor.IsApplyingConfiguration = true;
			}
            bool bRes;
            ExecuteMethod("ApplyConfiguration", out bRes, newConfiguration, callbackId, sessionId);
            // When the call reports failure, the whole configuration text is written to the debug
            // log.
            if (!bRes)
            {
                qualeliaLogger.DebugFormat("DUMP OF FAILED CONFIGURATION\r\n{0}", newConfiguration);
            }
        }

        public string ApplyDebugSettings(List<DebugSetting> settings, Guid sessionId)
        {
            // Any result that is not a string, including null, comes back as null.
            return ExecuteMethod("ApplyDebugSettings", settings, sessionId) as string;
        }

        public CCManagementResult ApplyDynamicCameraConfiguration(string cameraId, CameraType camType, string camSourceConfig, Guid sessionId)
        {
            // Results that are not a CCManagementResult come back as null; StartRecording and
            // StopRecording behave the same.
            return ExecuteMethod("ApplyDynamicCameraConfiguration", cameraId, camType, camSourceConfig, sessionId) as CCManagementResult;
        }

        public CCManagementResult StartRecording(int callbackId, Guid sessionId)
        {
            return ExecuteMethod("StartRecording", callbackId, sessionId) as CCManagementResult;
        }

        public CCManagementResult StopRecording(Guid sessionId)
        {
            return ExecuteMethod("StopRecording", sessionId) as CCManagementResult;
        }


        public bool Login(string username, string password)
		{
			// The result is read through its text, so only a value that prints as "True" or "true"
			// gives true; null, "False" or any other text gives false. LoginV4 works the same way.
			var resobj = ExecuteMethod("Login", username, password);
			bool res;
			return resobj != null && bool.TryParse(resobj.ToString(), out res) && res;
		}

		public bool LoginV4(LoginData logindata)
		{
			var resobj = ExecuteMethod("LoginV4", logindata);
			bool res;
			return resobj != null && bool.TryParse(resobj.ToString(), out res) && res;
		}

		public int GetGigEDiagnosticsPort()
		{
			// Returns 0 when the result is null or does not parse as an integer.
			var resObj = ExecuteMethod("GetGigEDiagnosticsPort");
			int res;
			return (resObj != null && int.TryParse(resObj.ToString(), out res)) ? res : 0;
		}
    }

    public static class CCManagementDuplexClientFactory       
    {
        /// <summary>
        /// Every factory method below throws when no CCManagementDuplexClient is registered under
        /// the id, including when the registered client has another type.
        /// </summary>
        public static void ApplyConfig(Guid clientid, Guid sessionId, VideoServerConfiguration config, bool bServerIsv4)
        {
            if (config == null)
            {
                throw new Exception("No configuration to apply");
            }
            CCManagementDuplexClient proxy = DuplexClientFactory.GetClient(clientid) as CCManagementDuplexClient;
            if (proxy == null)
            {
                throw new Exception(string.Format("Client with id {0} not found", clientid));
            }

            // The configuration is sent as XML shaped by bServerIsv4, and the client's own
            // ClientId is passed as the callback id.
            string newConfig = config.SerializeToXml(false, bServerIsv4);
            proxy.ApplyConfiguration(newConfig, proxy.ClientId, sessionId);
        }


        public static void ApplyDebugSettings(System.Collections.Generic.List<DebugSetting> settings, Guid clientid, Guid sessionId)
        {
            if (settings == null)
            {
                throw new Exception("No debugSettings to apply");
            }
            CCManagementDuplexClient proxy = DuplexClientFactory.GetClient(clientid) as CCManagementDuplexClient;
            if (proxy == null)
            {
                throw new Exception(string.Format("Client with id {0} not found", clientid));
            }
            // A non-blank reply is treated as an error message and thrown; null or blank means
            // success.
            string res = proxy.ApplyDebugSettings(settings, sessionId);
            if (!string.IsNullOrWhiteSpace(res))
            {
                throw new Exception(res);
            }
        }
	
        public static void Ping(Guid clientid)
        {
            CCManagementDuplexClient proxy = DuplexClientFactory.GetClient(clientid) as CCManagementDuplexClient;
            if (proxy == null)
            {
                throw new Exception(string.Format("Client with id {0} not found", clientid));
            }
            proxy.Ping();
        }
		public static bool Login(Guid clientid, LoginData logindata, bool isV4)
		{
			CCManagementDuplexClient proxy = DuplexClientFactory.GetClient(clientid) as CCManagementDuplexClient;
			if (proxy == null)
			{
				throw new Exception(string.Format("Client with id {0} not found", clientid));
			}

			// isV4 picks LoginV4 with the whole LoginData; otherwise only the user name and
			// password are sent.
			if (!isV4) return proxy.Login(logindata.UserName, logindata.Pwd);
			else return proxy.LoginV4(logindata);
		}
		public static int GetGigEDiagnosticsPort(Guid clientid)
		{
			CCManagementDuplexClient proxy = DuplexClientFactory.GetClient(clientid) as CCManagementDuplexClient;
			if (proxy == null)
			{
				throw new Exception(string.Format("Client with id {0} not found", clientid));
			}
			return proxy.GetGigEDiagnosticsPort();
		}
		public static string GetConfig(Guid clientid)
		{
			var proxy = DuplexClientFactory.GetClient(clientid) as CCManagementDuplexClient;
			if (proxy == null)
			{
				throw new Exception(string.Format("Client with id {0} not found", clientid));
			}

			return proxy.GetConfiguration();
		}

        /// <summary>
        /// Shared by all callers. Interlocked.Increment returns the new value, so the first id
        /// handed out is 2, and after int.MaxValue the ids wrap to negative numbers.
        /// </summary>
        static int callbackId = 1;
        public static int GenerateCallbackId()
        {
            return Interlocked.Increment(ref callbackId);
        }
	}
}
