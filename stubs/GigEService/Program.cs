// Stand-in for the GigE grabber service that 003's GigEClient and GigEDiagClient talk to: the control service
// (IGigEWCFControlService, duplex with the one-way IWCFValidationCallback) on net.tcp://127.0.0.1:14810 and the
// diagnostics service (IGigEWCFDiagService) on 127.0.0.1:<--diag-port, default 14820>. No camera and no SDK:
// it validates the configs it is sent, keeps them per device number with a running flag and a MIL-loaded flag,
// and answers from that state. Prints `ready` once both services listen; runs until killed.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using qualelia.Capture;
using qualelia.Capture.GigE;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

internal static class Store
{
    public static readonly object Lock = new object();
    public static readonly Dictionary<int, CGigECamSourceConfig> Configs = new Dictionary<int, CGigECamSourceConfig>();
    public static readonly HashSet<int> Running = new HashSet<int>();
    public static readonly List<string> CallLog = new List<string>();
    public static CGigECamSourceConfig LastValidated;
    public static bool MilLoaded;
    public static int DiagPort = 14820, RequestId;

    public static void Log(string call) { lock (Lock) CallLog.Add(DateTime.Now.ToString("s") + " " + call); }
}

[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
internal class ControlService : IGigEWCFControlService
{
    public void Ping() => Store.Log("Ping");

    public GigEValidationReply Validate(CGigECamSourceConfig cfg, int commId)
    {
        Store.Log("Validate " + cfg?.CameraName);
        var callback = OperationContext.Current.GetCallbackChannel<IWCFValidationCallback>();
        callback.EnterContext(false, "Validate " + cfg?.CameraName, 0);
        string reason = cfg == null ? "no configuration" : cfg.Width <= 0 || cfg.Height <= 0 ? "invalid size " + cfg.Width + "x" + cfg.Height
            : string.IsNullOrEmpty(cfg.CameraName) && cfg.CameraMAC == 0 ? "neither camera name nor MAC address" : null;
        var reply = new GigEValidationReply();
        if (reason == null)
        {
            callback.Report(WCFValidationMessageType.Info, cfg.CameraName + " " + cfg.Width + "x" + cfg.Height + " device " + cfg.DeviceNumber);
            lock (Store.Lock) Store.Configs[cfg.DeviceNumber] = Store.LastValidated = cfg;
            reply.Status = GigEValidationStatus.Valid;
            reply.Config = cfg;
        }
        else
            callback.Report(WCFValidationMessageType.Error, reason);
        callback.LeaveContext();
        return reply;
    }

    public bool StartAcquisition(int digitizerId)
    {
        Store.Log("StartAcquisition " + digitizerId);
        // No camera is started: this returns true only when the number is not negative and was not
        // already in the running set. It is not checked against the validated configs, so
        // GetGigEStats still returns null for a number that was never validated.
        lock (Store.Lock) return digitizerId >= 0 && Store.Running.Add(digitizerId);
    }

    public bool StopAcquisition(int digitizerId)
    {
        Store.Log("StopAcquisition " + digitizerId);
        lock (Store.Lock) return Store.Running.Remove(digitizerId);
    }

    public bool IsMILLoaded() => Store.MilLoaded;

    public MILLoadReply LoadMILAsync()
    {
        Store.Log("LoadMILAsync");
        // No MIL library is loaded here: the flag is set before the reply returns, so IsMILLoaded
        // reports true straight after this call, and UnloadMIL clears it the same way whatever
        // bAsync says.
        Store.MilLoaded = true;
        return new MILLoadReply(true);
    }

    public MILLoadReply UnloadMIL(bool bAsync)
    {
        Store.Log("UnloadMIL " + bAsync);
        Store.MilLoaded = false;
        return new MILLoadReply(true);
    }

    public int GetDiagnosticsPort() => Store.DiagPort;

    public byte[] DoDiagCommand(GigEDiagCommand command)
    {
        Store.Log("DoDiagCommand " + command.CommandType);
        var result = new GigESupportFileResult();
        if (command.CommandType == GigECommandType.CreateSupportFile)
        {
            string zip = Path.Combine(Path.GetTempPath(), "GigEService-support-" + Guid.NewGuid().ToString("N") + ".zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var w = new StreamWriter(archive.CreateEntry("calls.txt").Open()))
                lock (Store.Lock) Store.CallLog.ForEach(w.WriteLine);
            result.Status = GigESupportFileStatus.Success;
            result.File = zip;
            result.FileSize = new FileInfo(zip).Length;
            result.RequestId = Interlocked.Increment(ref Store.RequestId);
        }
        return ObjectSerializer.ObjectToByteArray(result);
    }
}

[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
internal class DiagService : IGigEWCFDiagService
{
    public void Ping() { }

    // No frames are grabbed, so every counter stays 0.
    public GigEStats GetGigEStats(int deviceNr)
    {
        lock (Store.Lock)
        {
            if (!Store.Configs.TryGetValue(deviceNr, out var cfg)) return null;
            bool running = Store.Running.Contains(deviceNr);
            return new GigEStats
            {
                CaptureCamName = cfg.CameraName, MACAddress = cfg.CameraMAC.ToString("X12"), IPAddress = cfg.MulticastIPAddress,
                IsSlave = cfg.IsSlave, EncType = cfg.EncConfig.EncType, Connected = running,
                Status = running ? GigEProcessStatus.Running : GigEProcessStatus.Disabled,
            };
        }
    }

    public void ResetGigEStats(int deviceNr) => Store.Log("ResetGigEStats " + deviceNr);

    public List<GigECamera> GetGigECams()
    {
        lock (Store.Lock) return Store.Configs.Keys.Select(n => new GigECamera(n, GetGigEStats(n))).ToList();
    }

    public List<Tuple<int, GigEStats>> GetAllGigEStats()
    {
        lock (Store.Lock) return Store.Configs.Keys.Select(n => Tuple.Create(n, GetGigEStats(n))).ToList();
    }

    public GeneralApplicationStats GetApplicationStats() => new GeneralApplicationStats
    {
        Sdk = Store.LastValidated?.ActiveGigESDK ?? GigESDK.None, SdkVersion = "", NvidiaVersion = "", IntelVersion = "",
        Status = Store.MilLoaded ? GigEManagerStatus.Loaded : GigEManagerStatus.Unloaded,
    };
}

internal static class Program
{
    private static NetTcpBinding Binding()
    {
        var b = new NetTcpBinding(SecurityMode.None, false) { MaxReceivedMessageSize = 20480, MaxBufferSize = 20480 };
        if (b.ReliableSession != null) b.ReliableSession.Enabled = false;
        return b;
    }

    private static void Main(string[] args)
    {
        int i = Array.IndexOf(args, "--diag-port");
        if (i >= 0) Store.DiagPort = int.Parse(args[i + 1]);
        var control = new ServiceHost(typeof(ControlService));
        control.AddServiceEndpoint(typeof(IGigEWCFControlService), Binding(), "net.tcp://127.0.0.1:14810/GigEWCFControlService");
        var diag = new ServiceHost(typeof(DiagService));
        diag.AddServiceEndpoint(typeof(IGigEWCFDiagService), Binding(), "net.tcp://127.0.0.1:" + Store.DiagPort + "/GigEWCFDiagService");
        control.Open();
        diag.Open();
        Console.WriteLine("ready");
        Console.Out.Flush();
        Thread.Sleep(Timeout.Infinite);
    }
}
