/*
 * Defines the session-based WCF control contract for the GigE encoder process, plus enums for its
 * validation, process, error, manager and SDK states. A session must open with Ping, the only
 * initiating operation; every other call is non-initiating, so WCF rejects it as the first call of
 * a session. The contract names IWCFValidationCallback as its callback, so clients connect over a
 * duplex channel and supply an implementation of it.
 */
using qualelia.CaptureCAM;
using System.ServiceModel;

namespace qualelia.Capture.GigE
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IWCFValidationCallback))]
    public interface IGigEWCFControlService
    {
        [OperationContract(IsInitiating = true, IsTerminating = false)]
        void Ping();

        /** WCF calls **/
        [OperationContract(IsInitiating = false, IsTerminating = false)]
        GigEValidationReply Validate(CGigECamSourceConfig gigEConfig, int commId);

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        bool StartAcquisition(int digitizerId);

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        bool StopAcquisition(int digitizerId);

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        bool IsMILLoaded();

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        MILLoadReply LoadMILAsync();

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        MILLoadReply UnloadMIL(bool bAsync);

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        int GetDiagnosticsPort();

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        byte[] DoDiagCommand(GigEDiagCommand command);
    }

    public enum GigECommandType
    {
        CreateSupportFile
    }

    public enum GigEValidationStatus
    {
        Unknown,
        Valid,
        Invalid,
    }

    public enum GigEProcessStatus
    {
        /// <summary>
        /// Error is -1 so that Unknown remains the zero default.
        /// </summary>
        Error   = -1,
        Unknown = 0,
        Running = 1,
        Disabled = 2,
    }

    public enum GigEProcessError
    {
        None,
        GigEEncoderAppNotRunning,
        DeviceNotFound,
        ValidationError,
    }

    public enum GigEManagerStatus : int
    {
        Unloaded = 0,
        Loading = 1,
        Loaded = 2,
        Unloading = 3,
        Error = 4,
        NotRunning = 5,
    }

    public enum GigESDK
    {
        /// <summary>
        /// None is -1, and EndOfEnum equals 3, the count of SDK entries valued 0 to 2, which can
        /// bound loops over them.
        /// </summary>
        None = -1,
        MIL = 0,
        CVB = 1,
        eBUS = 2,
        EndOfEnum = 3
    }
}
