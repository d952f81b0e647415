// Stand-in for the HMI desktop-capture app that 003's CCHMIClient and CCHMIFileClient talk to:
// IHMICamWCFInfoService3 on net.tcp://127.0.0.1:<--port>/HMICamWCFInfoService and the streamed
// IHMICamWCFFileService on net.tcp://127.0.0.1:<--file-port>/HMICamWCFFileService. It describes and captures
// the screen it runs on (run it under Xvfb), lists the cameras given as `--camera name:dataport`, checks
// passwords against `--password` with the XOR keys of the `--keys` file (Crypt.Keys as XML, written by the
// host that starts it) and sends any file asked for. Prints `ready` once both services listen; runs until killed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using qualelia.CaptureCAM.HMI;
using qualelia.CaptureCAM.Utility;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
internal class HmiService : IHMICamWCFInfoService3, IHMICamWCFFileService
{
    public static int Port;
    public static string Password;
    public static readonly List<HMICameraInfo> Cameras = new List<HMICameraInfo>();
    private static readonly List<string> log = new List<string>();

    private static void Log(string call) { lock (log) log.Add(DateTime.Now.ToString("s") + " " + call); }

    public DesktopInfo GetDesktopInfo()
    {
        Log("GetDesktopInfo");
        return new DesktopInfo
        {
            Cameras = Cameras,
            Monitors = Screen.AllScreens.Select((s, i) => new MonitorInfo(i, s.Bounds.X, s.Bounds.Y, s.Bounds.Width, s.Bounds.Height)).ToList(),
            SourceHost = Dns.GetHostName(), SourceIP = "127.0.0.1", WCFPort = Port,
            Version = Assembly.GetExecutingAssembly().GetName().Version, SupportedModes = HMICaptureMode.GDIPlus,
            VirtualScreen = SystemInformation.VirtualScreen, BitDepth = Screen.PrimaryScreen.BitsPerPixel,
        };
    }

    public byte[] GetScreenshot()
    {
        Log("GetScreenshot");
        var bounds = Screen.PrimaryScreen.Bounds;
        using (var bmp = new Bitmap(bounds.Width, bounds.Height))
        using (var ms = new MemoryStream())
        {
            using (var g = Graphics.FromImage(bmp))
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            bmp.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
    }

    public byte[] DoDiagCommand(HMIDiagCommand command)
    {
        Log("DoDiagCommand " + command.CommandType);
        var result = new HMISupportFileResult();
        if (command.CommandType == HMICommandType.CreateSupportFile)
        {
            result.File = Path.Combine(Path.GetTempPath(), "HmiServer-log-" + Guid.NewGuid().ToString("N") + ".txt");
            lock (log) File.WriteAllLines(result.File, log);
            result.FileSize = new FileInfo(result.File).Length;
            result.Status = HMISupportFileStatus.Success;
        }
        return ObjectSerializer.ObjectToByteArray(result);
    }

    public bool IsPasswordValid(string encryptedPassword)
    {
        Log("IsPasswordValid");
        return Crypt.DecryptXor(encryptedPassword) == Password;
    }

    public byte[] GetScreenshotWithPassword(string encryptedPassword) => IsPasswordValid(encryptedPassword) ? GetScreenshot() : null;

    public Stream GetFile(string path)
    {
        Log("GetFile " + path);
        return File.OpenRead(path);
    }
}

internal static class Program
{
    private static NetTcpBinding Binding(TransferMode mode)
    {
        var b = new NetTcpBinding(SecurityMode.None, false) { TransferMode = mode, MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
        if (b.ReliableSession != null) b.ReliableSession.Enabled = false;
        return b;
    }

    private static void Main(string[] args)
    {
        int filePort = 0;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--port": HmiService.Port = int.Parse(value); break;
                case "--file-port": filePort = int.Parse(value); break;
                case "--password": HmiService.Password = value; break;
                case "--camera":
                    var parts = value.Split(':');
                    HmiService.Cameras.Add(new HMICameraInfo(parts[0], int.Parse(parts[1])));
                    break;
                case "--keys":
                    using (var f = File.OpenRead(value))
                        Crypt.InitializeKeys((Crypt.Keys)new XmlSerializer(typeof(Crypt.Keys)).Deserialize(f));
                    break;
            }
        }
        var service = new HmiService();
        var info = new ServiceHost(service);
        info.AddServiceEndpoint(typeof(IHMICamWCFInfoService3), Binding(TransferMode.Buffered), "net.tcp://127.0.0.1:" + HmiService.Port + "/HMICamWCFInfoService");
        var file = new ServiceHost(service);
        file.AddServiceEndpoint(typeof(IHMICamWCFFileService), Binding(TransferMode.Streamed), "net.tcp://127.0.0.1:" + filePort + "/HMICamWCFFileService");
        info.Open();
        file.Open();
        Console.WriteLine("ready");
        Console.Out.Flush();
        Thread.Sleep(Timeout.Infinite);
    }
}
