/*
 * Starts an executable from beside the test binaries under mono, quoting each argument, and
 * collects every stdout and stderr line into Output. The handlers run on reader threads and add
 * lines under a lock on Output, and a stdout line reading ready sets the event. Start blocks for
 * up to 30 seconds waiting for that signal. On timeout it disposes the process and throws with the
 * captured output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace qualelia.Tests.CaptureCAM003
{
    // Runs a stand-in server (an exe of stubs/ copied beside the tests) under Mono until Dispose.
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;
        private readonly ManualResetEventSlim ready = new ManualResetEventSlim();
        public readonly List<string> Output = new List<string>();

        private StandIn(string exe, string[] args)
        {
            var start = new ProcessStartInfo("mono", "--debug \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (Output) Output.Add(e.Data);
                if (e.Data == "ready") ready.Set();
            };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public static StandIn Start(string exe, params string[] args)
        {
            var standIn = new StandIn(exe, args);
            if (!standIn.ready.Wait(30000))
            {
                standIn.Dispose();
                throw new TimeoutException(exe + " did not start: " + string.Join("\n", standIn.Output));
            }
            return standIn;
        }

        public void Dispose()
        {
            // HasExited or Kill throw InvalidOperationException when the process is already gone,
            // and that exception is swallowed here.
            try { if (!process.HasExited) { process.Kill(); process.WaitForExit(10000); } }
            catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
