/*
 * Stand-in for the HALCON .NET engine (MVTec halcondotnet): the HDevEngine classes as 007 calls
 * them. Plain managed code written from those calls: a program is read from the .hdev XML for its
 * procedures' names, parameters and documentation, and a procedure call passes input k through
 * to output k. The debug server only accepts and closes TCP connections on 127.0.0.1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace HalconDotNet
{
    public class HDevEngineException : Exception
    {
        public HDevEngineException(int halconError, string message) : base(message) { HalconError = halconError; }

        public int HalconError { get; }
    }

    public class HDevEngine : IDisposable
    {
        private readonly Dictionary<string, HTuple> attributes = new Dictionary<string, HTuple>();
        private TcpListener debugServer;

        private string procedurePath;

        public void SetEngineAttribute(string name, HTuple value) => attributes[name] = new HTuple(value);

        /// <summary>
        /// The path is only stored and nothing reads it, so procedures are found only inside a
        /// loaded HDevProgram, while HDevEngine also searches this path for external procedure
        /// files.
        /// </summary>
        public void SetProcedurePath(string path) => procedurePath = path;

        public void StartDebugServer()
        {
            var port = attributes.TryGetValue("debug_port", out var p) ? p.I : 57786;
            try
            {
                debugServer = new TcpListener(IPAddress.Loopback, port);
                debugServer.Start();
            }
            catch (SocketException ex)
            {
                debugServer = null;
                throw new HDevEngineException(5501, "Debug server could not listen on port " + port + ": " + ex.Message);
            }
            // Each incoming connection is closed as soon as it is accepted and nothing is sent, so
            // HDevelop cannot attach and debug as it can with the HDevEngine debug server.
            Accept(debugServer);
        }

        private static void Accept(TcpListener server)
        {
            server.BeginAcceptTcpClient(ar =>
            {
                try
                {
                    server.EndAcceptTcpClient(ar).Close();
                    Accept(server);
                }
                catch (Exception) { } // stopped
            }, null);
        }

        public void StopDebugServer()
        {
            debugServer?.Stop();
            debugServer = null;
        }

        public void Dispose() => StopDebugServer();
    }

    public class HDevProgram : IDisposable
    {
        internal Dictionary<string, XmlElement> Procedures { get; private set; }

        public HDevProgram(string fileName)
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(fileName);
                // Only the procedure elements are read from the XML, and their code is neither
                // parsed nor checked, whereas HDevEngine loads and prepares the whole program.
                Procedures = doc.SelectNodes("/hdevelop/procedure").Cast<XmlElement>().ToDictionary(e => e.GetAttribute("name"));
            }
            catch (Exception ex)
            {
                throw new HDevEngineException(5200, "Cannot read HDevelop program '" + fileName + "': " + ex.Message);
            }
        }

        public bool IsInitialized() => Procedures != null;

        public HTuple GetLocalProcedureNames() => new HTuple(Procedures.Keys.Where(n => n != "main").Cast<object>().ToArray());

        public void Dispose() => Procedures = null;
    }

    public class HDevProcedure : IDisposable
    {
        private readonly XmlElement procedure;
        private readonly Dictionary<string, XmlElement[]> parameters;

        public HDevProcedure(HDevProgram program, string procedureName)
        {
            if (!program.Procedures.TryGetValue(procedureName ?? "", out procedure))
                throw new HDevEngineException(5210, "Procedure '" + procedureName + "' not found");
            parameters = new[] { "io", "oo", "ic", "oc" }.ToDictionary(k => k,
                k => procedure.SelectNodes("interface/" + k + "/par").Cast<XmlElement>().ToArray());
        }

        public HTuple GetInfo(string slot) => new HTuple(new object[] { procedure.SelectSingleNode("docu/" + slot)?.InnerText ?? "" });

        public int GetInputIconicParamCount() => parameters["io"].Length;
        public int GetOutputIconicParamCount() => parameters["oo"].Length;
        public int GetInputCtrlParamCount() => parameters["ic"].Length;
        public int GetOutputCtrlParamCount() => parameters["oc"].Length;

        // Parameter indices are 1-based, as in HDevEngine.
        public string GetInputIconicParamName(int index) => parameters["io"][index - 1].GetAttribute("name");
        public string GetOutputIconicParamName(int index) => parameters["oo"][index - 1].GetAttribute("name");
        public string GetInputCtrlParamName(int index) => parameters["ic"][index - 1].GetAttribute("name");
        public string GetOutputCtrlParamName(int index) => parameters["oc"][index - 1].GetAttribute("name");

        public HTuple GetInputIconicParamInfo(int index, string slot) => Info("io", index, slot);
        public HTuple GetOutputIconicParamInfo(int index, string slot) => Info("oo", index, slot);
        public HTuple GetInputCtrlParamInfo(int index, string slot) => Info("ic", index, slot);
        public HTuple GetOutputCtrlParamInfo(int index, string slot) => Info("oc", index, slot);

        private HTuple Info(string kind, int index, string slot) => new HTuple(new object[] { parameters[kind][index - 1].GetAttribute(slot) });

        public HDevProcedureCall CreateCall() => new HDevProcedureCall(this);

        public void Dispose() { }
    }

    public class HDevProcedureCall : IDisposable
    {
        private readonly HDevProcedure procedure;
        private readonly Dictionary<int, HObject> inIconic = new Dictionary<int, HObject>(), outIconic = new Dictionary<int, HObject>();
        private readonly Dictionary<int, HTuple> inCtrl = new Dictionary<int, HTuple>(), outCtrl = new Dictionary<int, HTuple>();

        internal HDevProcedureCall(HDevProcedure procedure) { this.procedure = procedure; }

        public void SetInputIconicParamObject(int index, HObject obj)
        {
            if (inIconic.TryGetValue(index, out var old))
                old.Dispose();
            inIconic[index] = obj.Copy();
        }

        public void SetInputCtrlParamTuple(int index, HTuple tuple) => inCtrl[index] = new HTuple(tuple);

        /// <summary>
        /// No procedure code runs here: for each k up to the output counts, input iconic object k
        /// and input control tuple k are copied to output k, while HDevEngine executes the
        /// procedure's body to compute its outputs.
        /// </summary>
        public void Execute()
        {
            for (int k = 1; k <= procedure.GetOutputIconicParamCount(); k++)
                if (inIconic.TryGetValue(k, out var obj))
                {
                    if (outIconic.TryGetValue(k, out var old))
                        old.Dispose();
                    outIconic[k] = obj.Copy();
                }
            for (int k = 1; k <= procedure.GetOutputCtrlParamCount(); k++)
                if (inCtrl.TryGetValue(k, out var tuple))
                    outCtrl[k] = new HTuple(tuple);
        }

        public HImage GetOutputIconicParamImage(int index) =>
            outIconic.TryGetValue(index, out var obj) && obj is HImage image ? image.Clone() : new HImage();

        public HObject GetOutputIconicParamObject(int index) =>
            outIconic.TryGetValue(index, out var obj) ? obj.Copy() : new HObject();

        public HTuple GetOutputCtrlParamTuple(int index) =>
            outCtrl.TryGetValue(index, out var tuple) ? new HTuple(tuple) : new HTuple();

        public void Dispose()
        {
            foreach (var obj in inIconic.Values.Concat(outIconic.Values))
                obj.Dispose();
            inIconic.Clear();
            outIconic.Clear();
        }
    }
}
