// Stand-in for the qualeliaCapture server's WCF services that 003's clients call: one ServiceHost on
// net.tcp://127.0.0.1:14809/<endpoint> (buffered) and one on 127.0.0.1:14819/CCFileRetrieve (streamed;
// Mono cannot serve both transfer modes on one port). Users and rights come from --users, the server
// configuration from --config; it holds no licence. The cameras of --media (Media.cs) are served by /CCStreaming
// and one replay port each, their frames timed from --start (UTC; default each camera's first image's last-write
// time). Prints "ready" once listening, then one line per call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace CaptureServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var opts = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--v4") opts["--v4"] = "";
                else if (args[i].StartsWith("--") && i + 1 < args.Length) opts[args[i]] = args[++i];
                else
                {
                    Console.Error.WriteLine("usage: CaptureServer.exe [--users <users.xml>] [--config <server config>] [--files <dir>] [--name <host>] [--log <file>] [--v4] [--gige-port <n>] [--keys <file>] [--media <folder>] [--start <UTC time>]");
                    return 2;
                }
            }
            if (opts.TryGetValue("--keys", out var keys))
                Crypt.InitializeKeys(ReadKeys(keys));

            var store = Store.Instance;
            store.V4 = opts.ContainsKey("--v4");
            store.Files = opts.TryGetValue("--files", out var files) ? Path.GetFullPath(files) : null;
            store.Name = opts.TryGetValue("--name", out var name) ? name : Environment.MachineName;
            store.LogFile = opts.TryGetValue("--log", out var log) ? log : null;
            store.GigEPort = opts.TryGetValue("--gige-port", out var gige) ? int.Parse(gige) : 0;
            store.Media = opts.TryGetValue("--media", out var media) ? Path.GetFullPath(media) : null;
            if (store.Media != null)
                store.Cameras = Camera.Load(store.Media, opts.TryGetValue("--start", out var start)
                    ? DateTime.Parse(start, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal) : (DateTime?)null);
            if (opts.TryGetValue("--users", out var users))
            {
                store.Users = CCSecurityManager.LoadFromXml(File.ReadAllText(users));
                if (store.Users == null)
                {
                    Console.Error.WriteLine(users + ": not a <users> file");
                    return 1;
                }
            }
            store.Config = VideoServerConfiguration.CreateDefaultConfiguration(store.V4);
            if (opts.TryGetValue("--config", out var config))
                store.Config.LoadFromFile(config, store.V4);
            store.ConfigXml = store.Config.SerializeToXml(false, store.V4);

            var host = new ServiceHost(typeof(CaptureService));
            var buffered = Binding(TransferMode.Buffered);
            foreach (var ep in new[]
            {
                (typeof(ICCUserManagement3), "CCUserManagement"), (typeof(ICCDiagnoseProvider), "CCDiagnoseProvider"),
                (typeof(ICCPTZ), "CCPTZ"), (typeof(ICCConfigSession), "CCConfigSession"), (typeof(ICCCertificateStore), "CCCertificateStore"),
                (typeof(ICCDiagnostics), "CCDiagnostics"), (typeof(ICCManagement), "CCManagement"), (typeof(ICCServerBrowse), "CCServerBrowse"),
                (typeof(ICCCommand), "CCCommands"), (typeof(ICCStreaming3), "CCStreaming"),
            })
                host.AddServiceEndpoint(ep.Item1, buffered, "net.tcp://127.0.0.1:14809/" + ep.Item2);
            host.Open();
            var fileHost = new ServiceHost(typeof(CaptureService));
            fileHost.AddServiceEndpoint(typeof(ICCFileRetrieve), Binding(TransferMode.Streamed), "net.tcp://127.0.0.1:14819/CCFileRetrieve");
            fileHost.Open();

            Console.WriteLine("ready");
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static Binding Binding(TransferMode mode)
        {
            var b = new NetTcpBinding(SecurityMode.None, false)
            {
                MaxReceivedMessageSize = 20 * 1024 * 1024, MaxBufferSize = 20 * 1024 * 1024,
                ReaderQuotas = XmlDictionaryReaderQuotas.Max, TransferMode = mode,
            };
            if (b.ReliableSession != null) b.ReliableSession.Enabled = false;
            if (mode == TransferMode.Streamed)
                return b;
            // Mono's net.tcp listener shares one binary encoder, with its dictionary session, among all
            // connections, so two calls at the same moment can garble each other: one encoder per use.
            var elements = b.CreateBindingElements();
            var encoding = elements.Find<BinaryMessageEncodingBindingElement>();
            elements[elements.IndexOf(encoding)] = new EncoderPerUse(encoding);
            return new CustomBinding(elements);
        }

        private sealed class EncoderPerUse : MessageEncodingBindingElement
        {
            private readonly BinaryMessageEncodingBindingElement inner;
            public EncoderPerUse(BinaryMessageEncodingBindingElement inner) { this.inner = inner; }
            public override MessageVersion MessageVersion { get => inner.MessageVersion; set => inner.MessageVersion = value; }
            public override BindingElement Clone() => new EncoderPerUse((BinaryMessageEncodingBindingElement)inner.Clone());
            public override MessageEncoderFactory CreateMessageEncoderFactory() => new Factory(inner);
            public override T GetProperty<T>(BindingContext context) => inner.GetProperty<T>(context);
            public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
            {
                context.BindingParameters.Add(this);
                return context.BuildInnerChannelListener<TChannel>();
            }
            public override bool CanBuildChannelListener<TChannel>(BindingContext context) => context.CanBuildInnerChannelListener<TChannel>();

            private sealed class Factory : MessageEncoderFactory
            {
                private readonly BinaryMessageEncodingBindingElement element;
                public Factory(BinaryMessageEncodingBindingElement element) { this.element = element; }
                public override MessageEncoder Encoder => element.CreateMessageEncoderFactory().Encoder;
                public override MessageVersion MessageVersion => element.MessageVersion;
                public override MessageEncoder CreateSessionEncoder() => element.CreateMessageEncoderFactory().CreateSessionEncoder();
            }
        }

        // Keys file: Crypt.Keys as XmlSerializer XML, written by the host that shares them (as for stubs/HmiServer);
        // without it no keys are set and passwords are written as "" (Crypt without keys).
        private static Crypt.Keys ReadKeys(string path)
        {
            using (var reader = File.OpenRead(path))
                return (Crypt.Keys)new System.Xml.Serialization.XmlSerializer(typeof(Crypt.Keys)).Deserialize(reader);
        }
    }

    // The server's state, shared by every session.
    internal sealed class Store
    {
        public static readonly Store Instance = new Store();
        public readonly object Lock = new object();
        public CCSecurityManager Users;               // null: user management is off
        public VideoServerConfiguration Config;
        public string ConfigXml, Files, Name, LogFile, Media;
        public Dictionary<string, Camera> Cameras = new Dictionary<string, Camera>();
        public bool V4;
        public int GigEPort, NextClientId, Disconnects;
        public List<DebugSetting> DebugSettings = new List<DebugSetting>();
        public readonly List<ClientConnectionInfo> Connections = new List<ClientConnectionInfo>();
        public (int ClientId, string Name, Guid SessionId)? ConfigSession;
        public readonly Dictionary<string, System.Security.Cryptography.X509Certificates.X509Certificate2> Certificates =
            new Dictionary<string, System.Security.Cryptography.X509Certificates.X509Certificate2>();
        public byte[] LastCertificateFile = new byte[0];
        public DateTime LastCertificateChange = DateTime.Now;
        public readonly Dictionary<string, CaptureService.PtzState> Ptz = new Dictionary<string, CaptureService.PtzState>();

        public void Log(string line)
        {
            lock (Lock)
            {
                Console.WriteLine(line);
                Console.Out.Flush();
                if (LogFile != null) File.AppendAllText(LogFile, line + Environment.NewLine);
            }
        }
    }
}
