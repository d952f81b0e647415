/*
 * Defines the WCF data contracts for pan-tilt-zoom camera control and a net.tcp client that
 * forwards each ICCPTZ call to a service on port 14809. PTZCapabilities holds one
 * PTZPositionZoomCapabilities per movement mode, and each of those holds three PTZRange min/max
 * pairs. PTZStatus and PTZPreset carry positions as PanTiltZoomVector. CCPTZClient builds one
 * static binding shared by all instances, points a channel at a host given by name, and raises the
 * serializer's object-graph limit for every operation. Movement, preset and focus calls come in a
 * user name and password form and a V4 form taking LoginData, and both pass straight through to
 * the channel; SafeClose ends the session afterwards.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Runtime.Serialization;
using System.Xml;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// Describes what a camera's PTZ unit can do: a set of axis ranges for each movement mode,
    /// flags for home position and autofocus support, and the current autofocus state.
    /// </summary>
    [DataContract]
    public class PTZCapabilities
    {
        /// <summary>
        /// Creates every nested range object so a freshly built instance has no null spaces.
        /// DataContractSerializer does not run constructors when it deserializes, so a received
        /// instance holds only what the sender filled in.
        /// </summary>
        public PTZCapabilities()
        {
            this.AbsolutePTZPositionSpace = new PTZPositionZoomCapabilities();
            this.RelativePTZTranslationSpace = new PTZPositionZoomCapabilities();
            this.ContinuousPTZVelocitySpace = new PTZPositionZoomCapabilities();
            this.PTZSpeedSpace = new PTZPositionZoomCapabilities();
        }
        [DataMember]
        public PTZPositionZoomCapabilities AbsolutePTZPositionSpace;
        [DataMember]
        public PTZPositionZoomCapabilities RelativePTZTranslationSpace;
        [DataMember]
        public PTZPositionZoomCapabilities ContinuousPTZVelocitySpace;
        [DataMember]
        public PTZPositionZoomCapabilities PTZSpeedSpace;

        [DataMember]
        public bool HomeSupported;
        [DataMember]
        public bool AutoFocusSupported;
        [DataMember]
        public bool AutoFocusOn;
    }

    [DataContract]
    public class PTZPositionZoomCapabilities
    {
        /// <summary>
        /// Gives each of the three axes its own PTZRange so callers can set min and max without
        /// null checks.
        /// </summary>
        public PTZPositionZoomCapabilities()
        {
            this.xRange = new PTZRange();
            this.yRange = new PTZRange();
            this.zRange = new PTZRange();
        }
        [DataMember]
        public PTZRange xRange;
        [DataMember]
        public PTZRange yRange;
        [DataMember]
        public PTZRange zRange;
    }

    [DataContract]
    public class PTZRange
    {
        /// <summary>
        /// Both bounds start at zero, so an untouched range reads as the single value 0.0.
        /// </summary>
        public PTZRange()
        {
            min = 0.0f;
            max = 0.0f;
        }
        [DataMember]
        public float min;
        [DataMember]
        public float max;
    }

    [DataContract]
    public class PTZPreset
    {
        /// <summary>
        /// Name and token start as empty strings rather than null, and position gets its own
        /// vector. Number is left at 0.
        /// </summary>
        public PTZPreset()
        {
            Name = string.Empty;
            token = string.Empty;
            position = new PanTiltZoomVector();
        }
        [DataMember]
        public string Name;
        [DataMember]
        public string token;
        [DataMember]
        public PanTiltZoomVector position;
        [DataMember]
        public int Number;
    }

    [DataContract]
    public class PTZStatus
    {
        /// <summary>
        /// Creates the position vector and the move status. Error stays null and utc_time stays at
        /// DateTime's default until set.
        /// </summary>
        public PTZStatus()
        {
            this.position = new PanTiltZoomVector();
            this.move_status = new PTZMoveStatus();
        }
        [DataMember]
        public PanTiltZoomVector position;
        [DataMember]
        public PTZMoveStatus move_status;
        [DataMember]
        public string error;
        [DataMember]
        public DateTime utc_time;
        [DataMember]
        public int NrOfCommands;
        [DataMember]
        public int NrDroppedCommands;
    }

    [DataContract]
    public class PTZMoveStatus
    {
        /// <summary>
        /// Both states start as empty strings, and a reader sees that value until the sender fills
        /// them in.
        /// </summary>
        public PTZMoveStatus()
        {
            PanTilt = string.Empty;
            Zoom = string.Empty;
        }
        [DataMember]
        public string PanTilt;
        [DataMember]
        public string Zoom;
    }

    /// <summary>
    /// Client proxy that also implements ICCPTZ, so it can be used wherever the contract is
    /// expected. Each method forwards to the ClientBase Channel, so faults and communication errors
    /// from the service reach the caller unchanged.
    /// </summary>
    public class CCPTZClient : ClientBase<ICCPTZ>, ICCPTZ
    {
        /// <summary>
        /// Shared by every client instance and built once in the static constructor, before any
        /// instance exists.
        /// </summary>
        private static readonly NetTcpBinding binding;

        /// <summary>
        /// Composite format string whose {0} is replaced by the host passed to the constructor; the
        /// port and service path are fixed.
        /// </summary>
        private static readonly string endpoint;
        /// <summary>
        /// static constructor, contains unchangeable connectiondata
        /// </summary>
        static CCPTZClient()
        {
            // Uses no transport or message security and no reliable session, so the service
            // endpoint must be set up with matching settings for the channel to open.
            binding = new NetTcpBinding(SecurityMode.None, false);
            binding.OpenTimeout = TimeSpan.FromSeconds(10);
            binding.CloseTimeout = TimeSpan.FromSeconds(5);
            // A single call may take up to 60 seconds each way, while opening is limited to 10
            // seconds and closing to 5.
            binding.ReceiveTimeout = TimeSpan.FromSeconds(60.0);
            binding.SendTimeout = TimeSpan.FromSeconds(60.0);
            binding.MaxReceivedMessageSize = 20971520L;  //20MB
            // Matches MaxReceivedMessageSize because buffered transfer mode requires the two
            // values to be equal.
            binding.MaxBufferSize = 20971520; //20 MB
            binding.MaxBufferPoolSize = 4194304L; //4 MB
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max; //max array size needed for receiving avi in bytes
            binding.MaxConnections = 100;
            endpoint = "net.tcp://{0}:14809/CCPTZ";
        }
        /// <summary>
        /// Client constructor with default endpoint settings
        /// </summary>
        public CCPTZClient()
            : this("localhost")
        { }
        /// <summary>
        /// Client constructor with default settings and custom endpoint
        /// </summary>
        public CCPTZClient(string address)
            : base(binding, new EndpointAddress(string.Format(endpoint, address)))
        {
            // Runs after the base constructor has built the channel factory and before any call
            // opens it. Serializer behaviors only take effect if they are changed before the
            // factory opens.
            SetMaxItemsInObjectGraph(ChannelFactory, 5000000);
        }

        /// <summary>
        /// Walks every operation of the contract and raises MaxItemsInObjectGraph to maxItems
        /// wherever a DataContractSerializerOperationBehavior is attached. Operations without that
        /// behavior are left unchanged.
        /// </summary>
        private void SetMaxItemsInObjectGraph(ChannelFactory factory, int maxItems)
        {
            foreach (var op in factory.Endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior dataContractBehavior =
                    op.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItems;
                }
            }
        }

        /// <summary>
        /// secure closing of connection to the server
        /// </summary>
        public void SafeClose()
        {
            try
            {
                // A faulted channel cannot be closed gracefully, so it is aborted directly.
                // Otherwise Close lets pending work finish within the 5-second CloseTimeout.
                if (InnerChannel.State != CommunicationState.Faulted)
                    InnerChannel.Close();
                else
                    InnerChannel.Abort();
            }
            catch (CommunicationException)
            {
                // Close failed with a communication error or, in the next handler, a timeout.
                // Abort tears the channel down locally instead.
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception e)
            {
                // Any other exception is also answered with Abort, then logged at debug level
                // instead of being rethrown.
                InnerChannel.Abort();
                qualelia.Logging.qualeliaLogger.DebugFormat("Unexpected exception in CCPTZClient::SafeClose: {0}", e);
            }
        }

        public void AbsoluteMove(string cameraId, PanTiltZoomVector position, PanTiltZoomVector speed,
            string username, string password)
        {
            // Like every operation below, this forwards its arguments unchanged over Channel, with
            // no client-side validation or retry.
            Channel.AbsoluteMove(cameraId, position, speed, username, password);
        }

        public void ContinuousMove(string cameraId, PanTiltZoomVector velocity, string username, string password)
        {
            Channel.ContinuousMove(cameraId, velocity, username, password);
        }

        public void RelativeMove(string cameraId, PanTiltZoomVector translation, PanTiltZoomVector speed,
            string username, string password)
        {
            Channel.RelativeMove(cameraId, translation, speed, username, password);
        }

        public void Goto(string cameraId, string presetToken, PanTiltZoomVector speed,
            string username, string password)
        {
            Channel.Goto(cameraId, presetToken, speed, username, password);
        }

        //depcrecated but needed when writing into old presetfiles
        public void GotoPreset(string cameraId, int preset_index, PanTiltZoomVector speed,
            string username, string password)
        {
            // Selects the preset by numeric index, while Goto selects it by token.
            Channel.GotoPreset(cameraId, preset_index, speed, username, password);
        }

        public void Stop(string cameraId, string username, string password)
        {
            Channel.Stop(cameraId, username, password);
        }

        public string SetPreset(string cameraId, string presetName, string presetToken,
            string username, string password)
        {
            // Returns the string the service sends back for the stored preset.
            return Channel.SetPreset(cameraId, presetName, presetToken,
                    username, password);
        }

        public void RemovePreset(string cameraId, string presetToken,
            string username, string password)
        {
            Channel.RemovePreset(cameraId, presetToken,
                    username, password);
        }

        public void SetAutoFocus(string cameraId, bool on, string username, string password)
        {
            Channel.SetAutoFocus(cameraId, on, username, password);
        }

        public string SetHomePreset(string cameraId, string presetName, string presetToken,
            string username, string password)
        {
            return Channel.SetHomePreset(cameraId, presetName, presetToken,
                username, password);
        }

        /// <summary>
        /// The V4 operations mirror the ones above but take a LoginData object instead of separate
        /// user name and password arguments.
        /// </summary>
        public void AbsoluteMoveV4(string cameraId, PanTiltZoomVector position, PanTiltZoomVector speed,
            LoginData logindata)
        {
            Channel.AbsoluteMoveV4(cameraId, position, speed, logindata);
        }

        public void ContinuousMoveV4(string cameraId, PanTiltZoomVector velocity, LoginData logindata)
        {
            Channel.ContinuousMoveV4(cameraId, velocity, logindata);
        }

        public void RelativeMoveV4(string cameraId, PanTiltZoomVector translation, PanTiltZoomVector speed,
            LoginData logindata)
        {
            Channel.RelativeMoveV4(cameraId, translation, speed, logindata);
        }

        public void GotoV4(string cameraId, string presetToken, PanTiltZoomVector speed,
            LoginData logindata)
        {
                Channel.GotoV4(cameraId, presetToken, speed, logindata);
        }

        public void GotoPresetV4(string cameraId, int presetIndex, PanTiltZoomVector speed,
            LoginData logindata)
        {
            Channel.GotoPresetV4(cameraId, presetIndex, speed, logindata);
        }

        public void StopV4(string cameraId, LoginData logindata)
        {
            Channel.StopV4(cameraId, logindata);
        }

        public string SetPresetV4(string cameraId, string presetName, string presetToken,
            LoginData logindata)
        {
            return Channel.SetPresetV4(cameraId, presetName, presetToken, logindata);            
        }

        public void RemovePresetV4(string cameraId, string presetToken,
            LoginData logindata)
        {
            Channel.RemovePresetV4(cameraId, presetToken,logindata);
        }

        public void SetAutoFocusV4(string cameraId, bool on, LoginData logindata)
        {
            Channel.SetAutoFocusV4(cameraId, on, logindata);
        }

        public string SetHomePresetV4(string cameraId, string presetName, string presetToken,
            LoginData logindata)
        {
            return Channel.SetHomePresetV4(cameraId, presetName, presetToken,logindata);
        }


        /// <summary>
        /// The query operations take only the camera id, with no credentials in either form.
        /// </summary>
        public PTZCapabilities GetCapabilities(string cameraId)
        {
            return Channel.GetCapabilities(cameraId);
        }

        public PTZPreset GetHomePreset(string cameraId)
        {
            return Channel.GetHomePreset(cameraId);
        }

        public PTZStatus GetStatus(string cameraId)
        {
            return Channel.GetStatus(cameraId);
        }

        public PTZPreset[] GetPresets(string cameraId)
        {
            return Channel.GetPresets(cameraId);
        }
    }
}
