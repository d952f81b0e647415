/*
 * Builds a support zip at the path given in args[0], then reads it back to report on it. A
 * temporary note file is added through SupportFileCreator together with the standard parts, while
 * the library's messages and progress are printed to the console. After the creator is disposed,
 * the finished archive is reopened to list its entries, and the installed qualelia products and
 * the CodeMeter check are printed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using qualelia.Support;
using qualelia.Support.Collectors;

namespace example
{
    /// <summary>001: writes a support zip with one caller file and every standard part, printing progress, entries and what was found.</summary>
    internal static class Part001
    {
        /// <summary>
        /// Set as SupportLogger.Logger so that every library message reaches the console, prefixed
        /// with its level.
        /// </summary>
        private sealed class ConsoleReporter : IReporter
        {
            public void Report(ReportLevel level, string message) => Console.WriteLine($"[{level}] {message}");
        }

        public static int Run(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: example.exe 001 <zip path>");
                // Exit code 2 marks a usage error, apart from 0 for a finished run.
                return 2;
            }
            SupportLogger.Logger = new ConsoleReporter();
            // GetTempFileName creates an empty file with a unique name, and the next line
            // overwrites its content.
            string callerFile = Path.GetTempFileName();
            File.WriteAllText(callerFile, $"Support request from example.exe on {Environment.MachineName} at {DateTime.Now:u}\r\n");
            bool result;
            // The zip is read back only after this using block has disposed the creator.
            using (var creator = new SupportFileCreator(new SupportArchiveSettings { FileName = args[0] }))
            {
                creator.AddFile(callerFile, "host_notes.txt");
                // CancellationToken.None means this call cannot be cancelled from here.
                result = creator.AddCommonFiles(new CommonFileSettings
                {
                    ProgressPartition = 100,
                    ReportProgress = (value, status) => Console.WriteLine($"{value} {status}"),
                    AddSystemInformation = true,
                    AddInstalledSoftware = true,
                    AddEventLogs = true,
                    AddInstallationHistory = true,
                    AddMarxLicenseInformation = true,
                    AddWibuLicenseInformation = true,
                    GetSystemInformationPrefix = () => "Support file of example.exe\r\n\r\n",
                    GetSystemInformationSuffix = () => "\r\nEnd of system information\r\n",
                }, CancellationToken.None);
            }
            File.Delete(callerFile);
            Console.WriteLine("AddCommonFiles: " + result);

            // ZipArchive disposes the stream it was given, so File.OpenRead leaves no handle open,
            // and each entry's Length is its uncompressed size.
            using (var zip = new ZipArchive(File.OpenRead(args[0])))
                foreach (var entry in zip.Entries)
                    Console.WriteLine($"entry {entry.FullName} {entry.Length}");
            var products = QualeliaSwVersionReader.CollectQualeliaSwVersions();
            Console.WriteLine("qualelia products: " + products.Count);
            foreach (var product in products)
                Console.WriteLine($"  {product.Product} {product.Bitness} {product.Version}");
            Console.WriteLine("CodeMeter runtime: " + (WibuDongleReader.GetLocalLicenseInformation() == null ? "not found" : "found"));
            // The exit code is 0 whatever AddCommonFiles returned, because that result is only
            // printed.
            return 0;
        }
    }
}
