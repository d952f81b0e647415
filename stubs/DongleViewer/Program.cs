// Stand-in for the qualeliaDongleViewer program (MARX dongle viewer) that 001's MarxDongleReader runs
// as `qualeliaDongleViewer.exe /json:"<file>"` or `/export:"<file>"`. It finds no dongle: writes no
// file, says so on stderr and exits 1. Any other argument: usage, exit 2.
using System;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 1 && (args[0].StartsWith("/json:") || args[0].StartsWith("/export:")))
        {
            Console.Error.WriteLine("no dongle found");
            return 1;
        }
        Console.Error.WriteLine("usage: qualeliaDongleViewer.exe /json:<file> | /export:<file>");
        return 2;
    }
}
