// Stand-in for WIBU's cmu32.exe (CodeMeter command-line tool) that 001's WibuDongleReader runs as
// `cmu32.exe --cmdust -f"<file>"`. There is no CodeMeter runtime here: the CmDust report it writes
// to <file> says so and lists no container; it exits 1. Any other argument: usage, exit 2.
using System;
using System.IO;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 2 && args[0] == "--cmdust" && args[1].StartsWith("-f") && args[1].Length > 2)
        {
            File.WriteAllText(args[1].Substring(2).Trim('"'),
                "CmDust report of " + Environment.MachineName + "\r\nNo CodeMeter runtime installed.\r\nNo CmContainer found.\r\n");
            return 1;
        }
        Console.Error.WriteLine("usage: cmu32.exe --cmdust -f<file>");
        return 2;
    }
}
