/*
 * Builds the text of system_info.txt and software_info.txt. The hardware part fills a
 * HardwareInformation from WMI, one section at a time, each in its own try/catch; where WMI is not
 * there (it runs only on Windows) the Os, Cpu and Storage sections fall back to what the framework
 * knows, and a section left without data prints "not available". Neither method throws.
 */
using Microsoft.Win32;
using qualelia.Support.Data.Hardware;
using qualelia.Support.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace qualelia.Support.Collectors
{
    /// <summary>
    /// Both entry points build their text in a new StringWriter and return whatever was written up
    /// to a failure. Error details go only to SupportLogger.DebugLog and never into the returned
    /// text.
    /// </summary>
    internal static class SystemInformationCollector
    {
        /// <summary>
        /// Every WMI query here uses this namespace, except the adapter properties query in
        /// GetNetworkInformation, which uses root\StandardCimv2.
        /// </summary>
        private const string Cimv2 = "root\\cimv2";
        /// <summary>
        /// These are binary units: bytes / Mb gives megabytes and bytes / Gb gives gigabytes, with
        /// 1 MB = 1,048,576 bytes. As doubles they keep fractions until a caller casts or formats
        /// the result.
        /// </summary>
        private const double Mb = 1024.0 * 1024.0;
        private const double Gb = Mb * 1024.0;

        /// <summary>
        /// Either callback may be null and then writes nothing. All sections are collected first,
        /// in a fixed order, and only then written, so the hardware block comes out in one piece
        /// between the prefix and the suffix. A throwing prefix makes the method return an empty
        /// string. A throwing suffix still returns the prefix and all the sections.
        /// </summary>
        internal static string GetSystemInformation(Func<string> prefix, Func<string> suffix)
        {
            var writer = new StringWriter(CultureInfo.InvariantCulture);
            try
            {
                writer.Write(prefix?.Invoke() ?? string.Empty);
                // Each Collect call isolates one section: an exception inside it turns only that
                // property into null, and the following sections still run.
                var info = new HardwareInformation
                {
                    Os = Collect("Os", GetOsInformation),
                    Motherboard = Collect("Motherboard", GetMotherboardInformation),
                    Cpu = Collect("Cpu", GetCpuInformation),
                    Gpu = Collect("Gpu", GetGpuInformation),
                    Memory = Collect("Memory", GetMemoryInformation),
                    Storage = Collect("Storage", GetStorageInformation),
                    Workgroup = Collect("Workgroup", GetWorkgroupInformation),
                    Network = Collect("Network", GetNetworkInformation),
                };
                WriteHardwareInformation(writer, info);
                writer.Write(suffix?.Invoke() ?? string.Empty);
            }
            catch (Exception ex)
            {
                // This handler is reached only by failures in the prefix, the writing or the
                // suffix, because Collect already catches section failures.
                SupportLogger.DebugLog($"Collecting the system information failed: {ex.Message}");
            }
            return writer.ToString();
        }

        /// <summary>
        /// The uninstall keys of HKLM are read in both registry views. On a 32-bit system the
        /// 64-bit view opens the 32-bit one, and the set below collapses the repeated entries.
        /// </summary>
        internal static string GetInstalledSoftware()
        {
            var writer = new StringWriter(CultureInfo.InvariantCulture);
            // The case-insensitive sorted set orders the list alphabetically and drops duplicates.
            // "Tool: 2.1" seen in both views, or as "TOOL: 2.1", becomes one line, while the same
            // name with two versions stays as two lines.
            var entries = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            // A failure in one view is logged, and the other view is still read.
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                try
                {
                    using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                    using (var uninstall = baseKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall"))
                    {
                        // The continue leaves both using blocks, so baseKey is still disposed.
                        if (uninstall == null)
                            continue;
                        foreach (string name in uninstall.GetSubKeyNames())
                        {
                            using (var key = uninstall.OpenSubKey(name))
                            {
                                // Only subkeys with a non-empty string DisplayName are listed. A
                                // missing DisplayVersion interpolates as empty, giving a line such
                                // as "Tool: ".
                                if (key?.GetValue("DisplayName") is string displayName && displayName.Length > 0)
                                    entries.Add($"{displayName}: {key.GetValue("DisplayVersion")}");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SupportLogger.DebugLog($"Reading the installed software ({view}) failed: {ex.Message}");
                }
            }

            // The title is written even when both views failed, in which case the text holds only
            // the header.
            WriteTitle(writer, "Installed Software");
            foreach (string entry in entries)
                writer.WriteLine(entry);

            try
            {
                // The product versions are appended to the same writer after the list. If this
                // call fails, the list already written is kept.
                QualeliaSwVersionReader.LogQualeliaProductsVersionInfo(writer);
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"Reading the qualelia product versions failed: {ex.Message}");
            }
            return writer.ToString();
        }

        /// <summary>
        /// Turns any exception from a section method into null, which WriteSection prints as "not
        /// available". The class constraint is what allows returning null. Os, Cpu, Memory, Storage
        /// and the network adapter properties catch their own WMI failures and return partial
        /// objects instead.
        /// </summary>
        private static T Collect<T>(string section, Func<T> collect) where T : class
        {
            try
            {
                return collect();
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"System information section '{section}' failed: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Runs one WMI query and hands each result to the action; the query and its objects are
        /// disposed afterwards.
        /// </summary>
        private static void Query(string scope, string query, Action<ManagementBaseObject> action)
        {
            // Nothing is caught here. A failure while creating or enumerating the query, or one
            // thrown inside action, reaches the section method or Collect. A query that matches
            // nothing simply runs action zero times.
            using (var wmiQuery = new WmiQuery(scope, query))
            using (var enumerator = wmiQuery.GetEnumerator())
            {
                while (enumerator.MoveNext())
                    action(enumerator.Current);
            }
        }

        /// <summary>
        /// A property whose value is null yields null, which WriteLine prints as nothing after the
        /// colon.
        /// </summary>
        private static string Text(ManagementBaseObject obj, string property) => obj[property]?.ToString();

        private static OsInformation GetOsInformation()
        {
            // The Environment values are set before the WMI query, so they survive its failure.
            var os = new OsInformation
            {
                CurrentTime = DateTime.Now,
                CurrentUser = $"{Environment.UserDomainName}\\{Environment.UserName}",
                MachineName = Environment.MachineName,
            };
            try
            {
                // If several objects are returned, the last one overwrites the fields. No objects
                // leave all three fields null.
                Query(Cimv2, "SELECT Caption, Version, OSLanguage FROM Win32_OperatingSystem", obj =>
                {
                    os.OsName = Text(obj, "Caption");
                    os.OsVersion = Text(obj, "Version");
                    os.OsLanguage = Text(obj, "OSLanguage");
                });
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"WMI operating system query failed: {ex.Message}");
                // The fallback gives the platform enum name, such as "Win32NT", plus the full
                // OSVersion string. OsLanguage stays null.
                os.OsName = Environment.OSVersion.Platform.ToString();
                os.OsVersion = Environment.OSVersion.ToString();
            }
            return os;
        }

        /// <summary>
        /// No catch here: a WMI failure goes to Collect, and the whole section prints "not
        /// available".
        /// </summary>
        private static MotherboardInformation GetMotherboardInformation()
        {
            MotherboardInformation board = null;
            // The last returned board wins. With no results board stays null, which also prints
            // "not available".
            Query(Cimv2, "SELECT * FROM Win32_BaseBoard", obj => board = new MotherboardInformation
            {
                Manufacturer = Text(obj, "Manufacturer"),
                Model = Text(obj, "Model"),
                Name = Text(obj, "Name"),
                PartNumber = Text(obj, "PartNumber"),
                Product = Text(obj, "Product"),
                SerialNumber = Text(obj, "SerialNumber"),
                Sku = Text(obj, "SKU"),
                Version = Text(obj, "Version"),
            });
            return board;
        }

        private static CpuInformation GetCpuInformation()
        {
            var cpu = new CpuInformation();
            try
            {
                Query(Cimv2, "SELECT Name, DeviceID FROM Win32_Processor", obj =>
                    cpu.Cpus.Add(new CpuCore { Name = Text(obj, "Name"), Identifier = Text(obj, "DeviceID") }));
                // This counts the returned Win32_Processor objects, which can differ from the
                // Environment.ProcessorCount used in the fallback.
                cpu.NumberOfCpus = cpu.Cpus.Count;
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"WMI processor query failed: {ex.Message}");
                // Entries added to Cpus before the failure remain and are printed together with
                // this fallback count.
                cpu.NumberOfCpus = Environment.ProcessorCount;
            }
            return cpu;
        }

        /// <summary>
        /// A WMI failure becomes null through Collect. An empty list also prints "not available"
        /// because of the count check in WriteHardwareInformation.
        /// </summary>
        private static List<GpuInformation> GetGpuInformation()
        {
            var gpus = new List<GpuInformation>();
            // AdapterRAM is in bytes: 2,147,483,648 / Mb gives 2048 MB. A missing value counts as
            // 0.
            Query(Cimv2, "SELECT * FROM Win32_VideoController", obj => gpus.Add(new GpuInformation
            {
                Name = Text(obj, "Name"),
                DeviceId = Text(obj, "PNPDeviceID"),
                AdapterRam = Convert.ToDouble(obj["AdapterRAM"] ?? 0) / Mb,
                AdapterDacType = Text(obj, "AdapterDACType"),
                DriverVersion = Text(obj, "DriverVersion"),
                VideoProcessor = Text(obj, "VideoProcessor"),
            }));
            return gpus;
        }

        private static MemoryInformation GetMemoryInformation()
        {
            var memory = new MemoryInformation();
            try
            {
                // 17,179,869,184 bytes / Gb gives 16.00 GB total. A visible size of 16,658,432 KB
                // / Mb gives about 15.89 GB usable.
                Query(Cimv2, "SELECT TotalPhysicalMemory FROM Win32_ComputerSystem", obj =>
                    memory.TotalPhysicalMemoryInGb = Convert.ToDouble(obj["TotalPhysicalMemory"]) / Gb);
                // TotalVisibleMemorySize is given in kilobytes.
                Query(Cimv2, "SELECT TotalVisibleMemorySize FROM Win32_OperatingSystem", obj =>
                    memory.UsableMemoryInGb = Convert.ToDouble(obj["TotalVisibleMemorySize"]) / Mb);
            }
            catch (Exception ex)
            {
                // After a failure one or both GB values stay 0, and the writer leaves them out.
                // The process counters below are still gathered.
                SupportLogger.DebugLog($"WMI memory query failed: {ex.Message}");
            }
            // These counters describe the current process, not the machine. The Process object is
            // disposed after reading.
            using (var process = Process.GetCurrentProcess())
            {
                // GetTotalMemory(false) does not force a collection. The casts truncate, so
                // 52,953,088 bytes (50.5 MB) becomes 50.
                memory.MbsInAllHeaps = (long)(GC.GetTotalMemory(false) / Mb);
                memory.UsedPrivateMbs = (long)(process.PrivateMemorySize64 / Mb);
                memory.UsedHandles = process.HandleCount;
            }
            return memory;
        }

        private static StorageInformation GetStorageInformation()
        {
            var storage = new StorageInformation();
            try
            {
                // For each partition, an inner ASSOCIATORS query finds the logical disks mapped to
                // it. A partition with no associated logical disk is still added, with an empty
                // list.
                Query(Cimv2, "SELECT Name, DeviceID FROM Win32_DiskPartition", partitionObj =>
                {
                    var partition = new StoragePartition { Name = Text(partitionObj, "Name") };
                    // The doubled braces are literal braces in the interpolated string. The
                    // partition's DeviceID is placed between single quotes as returned.
                    Query(Cimv2, $"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{partitionObj["DeviceID"]}'}} WHERE AssocClass=Win32_LogicalDiskToPartition", disk =>
                        partition.LogicalDisks.Add(new LogicalDisk
                        {
                            Name = Text(disk, "VolumeName"),
                            Identifier = Text(disk, "DeviceID"),
                            FileSystem = Text(disk, "FileSystem"),
                            TotalInMb = (ulong)(Convert.ToDouble(disk["Size"] ?? 0) / Mb),
                            FreeInMb = (ulong)(Convert.ToDouble(disk["FreeSpace"] ?? 0) / Mb),
                        }));
                    // A partition is added only after all of its disks have been gathered.
                    storage.Partitions.Add(partition);
                });
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"WMI storage query failed: {ex.Message}");
                // Any failure discards the partitions gathered from WMI so far, because the
                // assignment below replaces the list. All ready drives are then listed under one
                // pseudo-partition named "Drives".
                var drives = new StoragePartition { Name = "Drives" };
                // IsReady skips drives, such as an empty optical drive, whose properties would
                // throw. Sizes are truncated: 1,610,612,736 bytes becomes 1536 MB.
                foreach (var drive in DriveInfo.GetDrives().Where(d => d.IsReady))
                    drives.LogicalDisks.Add(new LogicalDisk
                    {
                        Name = drive.VolumeLabel,
                        Identifier = drive.Name,
                        FileSystem = drive.DriveFormat,
                        TotalInMb = (ulong)(drive.TotalSize / Mb),
                        FreeInMb = (ulong)(drive.TotalFreeSpace / Mb),
                    });
                storage.Partitions = new List<StoragePartition> { drives };
            }
            return storage;
        }

        /// <summary>
        /// No catch here: a failure becomes null through Collect. An empty list also prints "not
        /// available".
        /// </summary>
        private static WorkgroupInformation GetWorkgroupInformation()
        {
            var workgroup = new WorkgroupInformation { SystemInfos = new List<SystemInformation>() };
            // PartOfDomain is false unless WMI returns a real bool true. DomainRole is printed as
            // its raw number.
            Query(Cimv2, "SELECT Manufacturer, Domain, PartOfDomain, Workgroup, DomainRole FROM Win32_ComputerSystem", obj =>
                workgroup.SystemInfos.Add(new SystemInformation
                {
                    Manufacturer = Text(obj, "Manufacturer"),
                    Domain = Text(obj, "Domain"),
                    PartOfDomain = obj["PartOfDomain"] is bool partOfDomain && partOfDomain,
                    Workgroup = Text(obj, "Workgroup"),
                    Role = Text(obj, "DomainRole"),
                }));
            return workgroup;
        }

        /// <summary>
        /// A failure in GetAllNetworkInterfaces is not caught here, so the whole network section
        /// becomes "not available". An adapter without unicast addresses gets an empty
        /// IpConfiguration.
        /// </summary>
        private static NetworkInformation GetNetworkInformation()
        {
            var network = new NetworkInformation();
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces())
                network.NetworkInterfaces.Add(new NetworkInterfaceInformation
                {
                    Name = adapter.Name,
                    Status = adapter.OperationalStatus.ToString(),
                    InterfaceName = adapter.Description,
                    IpConfiguration = string.Join(", ", adapter.GetIPProperties().UnicastAddresses.Select(a => a.Address.ToString())),
                });

            network.InterfaceInfoCommand = "netsh interface show interface";
            // RunCommand returns null when the tool cannot run. SplitRows then returns null, and
            // the writer skips that block.
            network.InterfaceInfo = RunCommand("netsh", "interface show interface");
            network.CmdInterfaces = SplitRows(network.InterfaceInfo);
            network.IpInfoCommand = "ipconfig /all";
            network.IpInfo = RunCommand("ipconfig", "/all");
            // CmdIpConfigs is only checked for null when writing; the raw IpInfo text is what gets
            // printed.
            network.CmdIpConfigs = SplitRows(network.IpInfo);

            try
            {
                // Lines go into a separate writer and are assigned only after the query completes.
                // A failure part way through leaves AdvancedAdapterProperties null instead of
                // partial.
                var properties = new StringWriter(CultureInfo.InvariantCulture);
                Query("root\\StandardCimv2", "SELECT Name, DisplayName, DisplayValue FROM MSFT_NetAdapterAdvancedPropertySettingData", obj =>
                    properties.WriteLine($"{Text(obj, "Name")}: {Text(obj, "DisplayName")} = {Text(obj, "DisplayValue")}"));
                network.AdvancedAdapterProperties = properties.ToString();
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"WMI network adapter properties query failed: {ex.Message}");
            }
            return network;
        }

        /// <summary>
        /// Returns the command's standard output, or null when it cannot be started.
        /// </summary>
        private static string RunCommand(string fileName, string arguments)
        {
            // Standard error is not redirected, and no window is created for the tool.
            try
            {
                var startInfo = new ProcessStartInfo(fileName, arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true,
                };
                using (var process = Process.Start(startInfo))
                {
                    // All of standard output is read before WaitForExit. Waiting first could
                    // deadlock if the child blocks on a full output pipe.
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return output;
                }
            }
            catch (Exception ex)
            {
                SupportLogger.DebugLog($"Running '{fileName} {arguments}' failed: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Null output gives null. "Enabled   Connected  Dedicated  Ethernet" becomes four columns.
        /// Empty lines, including those between \r and \n, are dropped, and a line of only spaces
        /// splits into no columns and is removed by the Where.
        /// </summary>
        private static List<string[]> SplitRows(string output) => output?
            .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            .Where(columns => columns.Length > 0)
            .ToList();

        private static void WriteTitle(TextWriter writer, string title)
        {
            writer.WriteLine(title);
            // The underline matches the title length, so "CPU" gets "***".
            writer.WriteLine(new string('*', title.Length));
        }

        /// <summary>
        /// Interpolation prints a null value as nothing, giving "Name: ".
        /// </summary>
        private static void WriteLine(TextWriter writer, string name, object value) => writer.WriteLine($"{name}: {value}");

        /// <summary>
        /// Each section goes through WriteSection, so a null value keeps its title and prints "not
        /// available".
        /// </summary>
        private static void WriteHardwareInformation(TextWriter writer, HardwareInformation info)
        {
            WriteSection(writer, "Operating System", info.Os, os =>
            {
                WriteLine(writer, "MachineName", os.MachineName);
                WriteLine(writer, "CurrentUser", os.CurrentUser);
                // CurrentTime comes from DateTime.Now, so this is local time without an offset.
                WriteLine(writer, "CurrentTime", os.CurrentTime.ToString("yyyy-MM-dd HH:mm:ss"));
                WriteLine(writer, "OsName", os.OsName);
                WriteLine(writer, "OsVersion", os.OsVersion);
                WriteLine(writer, "OsLanguage", os.OsLanguage);
            });
            WriteSection(writer, "Motherboard", info.Motherboard, board =>
            {
                WriteLine(writer, "Manufacturer", board.Manufacturer);
                WriteLine(writer, "Model", board.Model);
                WriteLine(writer, "Name", board.Name);
                WriteLine(writer, "PartNumber", board.PartNumber);
                WriteLine(writer, "Product", board.Product);
                WriteLine(writer, "SerialNumber", board.SerialNumber);
                WriteLine(writer, "Sku", board.Sku);
                WriteLine(writer, "Version", board.Version);
            });
            // Each CPU line uses the WMI DeviceID as its label, such as "CPU0: " followed by the
            // name.
            WriteSection(writer, "CPU", info.Cpu, cpu =>
            {
                WriteLine(writer, "NumberOfCpus", cpu.NumberOfCpus);
                foreach (var core in cpu.Cpus)
                    WriteLine(writer, core.Identifier, core.Name);
            });
            // An empty list is mapped to null, so it prints "not available" rather than an empty
            // section.
            WriteSection(writer, "GPU", info.Gpu?.Count > 0 ? info.Gpu : null, gpus =>
            {
                foreach (var gpu in gpus)
                {
                    WriteLine(writer, "Name", gpu.Name);
                    WriteLine(writer, "DeviceId", gpu.DeviceId);
                    // The "0" format rounds to whole megabytes: 2047.6 prints as "2048 MB".
                    WriteLine(writer, "AdapterRam", $"{gpu.AdapterRam:0} MB");
                    WriteLine(writer, "AdapterDacType", gpu.AdapterDacType);
                    WriteLine(writer, "DriverVersion", gpu.DriverVersion);
                    WriteLine(writer, "VideoProcessor", gpu.VideoProcessor);
                }
            });
            WriteSection(writer, "Memory", info.Memory, memory =>
            {
                // Zero means WMI failed or returned nothing, so the line is left out instead of
                // printing "0.00 GB".
                if (memory.TotalPhysicalMemoryInGb > 0)
                    WriteLine(writer, "TotalPhysicalMemory", $"{memory.TotalPhysicalMemoryInGb:0.00} GB");
                if (memory.UsableMemoryInGb > 0)
                    WriteLine(writer, "UsableMemory", $"{memory.UsableMemoryInGb:0.00} GB");
                WriteLine(writer, "MbsInAllHeaps", memory.MbsInAllHeaps);
                WriteLine(writer, "UsedPrivateMbs", memory.UsedPrivateMbs);
                WriteLine(writer, "UsedHandles", memory.UsedHandles);
            });
            // A disk line reads like "C:: System (NTFS) 1024 MB free of 1536 MB". In the DriveInfo
            // fallback the identifier is the root path, such as "C:\".
            WriteSection(writer, "Storage", info.Storage, storage =>
            {
                foreach (var partition in storage.Partitions)
                {
                    WriteLine(writer, "Partition", partition.Name);
                    foreach (var disk in partition.LogicalDisks)
                        WriteLine(writer, disk.Identifier, $"{disk.Name} ({disk.FileSystem}) {disk.FreeInMb} MB free of {disk.TotalInMb} MB");
                }
            });
            // As with GPUs, a workgroup with no entries is passed as null and prints "not
            // available".
            WriteSection(writer, "Workgroup", info.Workgroup?.SystemInfos?.Count > 0 ? info.Workgroup : null, workgroup =>
            {
                foreach (var system in workgroup.SystemInfos)
                {
                    WriteLine(writer, "Manufacturer", system.Manufacturer);
                    WriteLine(writer, "Domain", system.Domain);
                    WriteLine(writer, "PartOfDomain", system.PartOfDomain);
                    WriteLine(writer, "Workgroup", system.Workgroup);
                    WriteLine(writer, "Role", system.Role);
                }
            });
            WriteSection(writer, "Network", info.Network, network =>
            {
                foreach (var adapter in network.NetworkInterfaces)
                    WriteLine(writer, adapter.Name, $"{adapter.Status}, {adapter.InterfaceName}, {adapter.IpConfiguration}");
                // The rows split from the netsh output are joined again with single tabs, so runs
                // of spaces become one tab.
                if (network.CmdInterfaces != null)
                {
                    WriteLine(writer, "InterfaceInfoCommand", network.InterfaceInfoCommand);
                    foreach (var row in network.CmdInterfaces)
                        writer.WriteLine(string.Join("\t", row));
                }
                if (network.CmdIpConfigs != null)
                {
                    WriteLine(writer, "IpInfoCommand", network.IpInfoCommand);
                    // IpInfo is written unchanged, blank lines included, with whatever line break
                    // ipconfig ended on.
                    writer.Write(network.IpInfo);
                }
                if (!string.IsNullOrEmpty(network.AdvancedAdapterProperties))
                {
                    // An empty value gives the header line "AdvancedAdapterProperties: ", and the
                    // collected lines follow it.
                    WriteLine(writer, "AdvancedAdapterProperties", string.Empty);
                    writer.Write(network.AdvancedAdapterProperties);
                }
            });
        }

        private static void WriteSection<T>(TextWriter writer, string title, T data, Action<T> write) where T : class
        {
            WriteTitle(writer, title);
            if (data == null)
                writer.WriteLine("not available");
            else
                write(data);
            // The blank line after every section, including "not available" ones, separates it
            // from the next title.
            writer.WriteLine();
        }
    }
}
