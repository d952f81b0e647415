/*
 * Detects which qualelia programs are installed on a Windows machine and what their versions are.
 * It reads uninstall registry entries, COM class registrations, service image paths and a driver
 * file under the system drivers folder. Three readonly tables (Products, ComProducts, Services)
 * describe what to look for, and every call rereads the registry and the file system.
 * LogQualeliaProductsVersionInfo writes a text report, CollectQualeliaSwVersions returns the same
 * findings as SoftwareInformation items, and TryGetProductVersion and IsProductInstalled answer
 * for a single id. Lookup failures are swallowed and count as "not installed"; a product found
 * without a file or display version is reported with an empty version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using qualelia.Support.Data.Software;
using qualelia.Support.Utilities;


namespace qualelia.Support.Collectors
{
    /// <summary>
    /// Holds no mutable state, so callers may use it from any thread, but every query costs fresh
    /// registry and disk reads.
    /// </summary>
    public static class QualeliaSwVersionReader
    {
        #region Private Classes

#pragma warning disable 0649

        /// <summary>
        /// Describes a product found through its uninstall entry. InnoSetupKeyName gets "_is1"
        /// appended and is tried first, then KeyName as an NSIS-style key; a null or empty name
        /// skips that lookup. SearchInUserKeys extends both lookups to the per-user registry
        /// helpers.
        /// </summary>
        private class Product
        {
            internal Product(SoftwareProduct id, string productName, string keyName,
                bool searchInUserKeys, string innoSetupKeyName = null)
            {
                Id = id;
                ProductName = productName;
                KeyName = keyName;
                SearchInUserKeys = searchInUserKeys;
                InnoSetupKeyName = innoSetupKeyName;
            }

            internal SoftwareProduct Id { get; set; }
            internal string ProductName { get; set; }
            internal string KeyName { get; set; }
            internal string InnoSetupKeyName { get; set; }
            internal bool SearchInUserKeys { get; set; }
        }

        /// <summary>
        /// A product that is reported per installed component rather than as a whole; it counts as
        /// found only when at least one of its Components is detected.
        /// </summary>
        private sealed class ProductWithComponents : Product
        {
            internal ProductWithComponents(SoftwareProduct id, string productName, string keyName,
                bool searchInUserKeys, string innoSetupKeyName = null, List<ProductComponent> components = null)
                : base(id, productName, keyName, searchInUserKeys, innoSetupKeyName)
            {
                Components = components;
            }

            internal List<ProductComponent> Components { get; set; }
        }

        /// <summary>
        /// KeyName is the NSIS uninstall value that must hold the integer 1; InnoSetupComponentName
        /// must equal one entry of the Inno Setup selected-components list.
        /// </summary>
        private sealed class ProductComponent
        {
            internal ProductComponent(SoftwareProduct id, string componentName, string keyName,
                string innoSetupComponentName = null)
            {
                Id = id;
                ComponentName = componentName;
                KeyName = keyName;
                InnoSetupComponentName = innoSetupComponentName;
            }

            internal SoftwareProduct Id { get; set; }
            internal string ComponentName { get; set; }
            internal string KeyName { get; set; }
            internal string InnoSetupComponentName { get; set; }
        }

        /// <summary>
        /// Guid is the CLSID looked up under the classes root; the file version of its
        /// InprocServer32 module becomes the product version.
        /// </summary>
        private sealed class ComProduct
        {
            internal ComProduct(SoftwareProduct id, string productName, string guid)
            {
                Id = id;
                ProductName = productName;
                Guid = guid;
            }

            internal SoftwareProduct Id { get; set; }
            internal string ProductName { get; set; }
            internal string Guid { get; set; }
        }

        /// <summary>
        /// ServiceName is the subkey under SYSTEM\CurrentControlSet\services whose ImagePath points
        /// to the executable that gets versioned.
        /// </summary>
        private sealed class Service
        {
            internal Service(SoftwareProduct id, string productName, string serviceName)
            {
                Id = id;
                ProductName = productName;
                ServiceName = serviceName;
            }

            internal SoftwareProduct Id { get; set; }
            internal string ProductName { get; set; }
            internal string ServiceName { get; set; }
        }

        /// <summary>
        /// Filled by one of the two PDA readers; the single Version is printed for the client,
        /// ActiveX and server lines alike.
        /// </summary>
        private sealed class PdaInformation
        {
            internal string Version { get; set; }
            internal bool ClientInstalled { get; set; }
            internal bool ServerInstalled { get; set; }
            internal bool Is64BitService { get; set; }
            internal string S7XplorerProxyVersion { get; set; }
            internal bool ActiveXInstalled { get; set; }
            internal bool NonQualeliaHwSupported { get; set; }
        }

#pragma warning restore 0649

        #endregion

        #region Private Fields

        /// <summary>
        /// List order sets the output order of the report and of CollectQualeliaSwVersions. Ids
        /// must be unique here and must not repeat a component id, because TryGetProductVersion
        /// takes the first match and checks components only after top-level ids. Entries with a
        /// null KeyName, such as the CMC ones, are found through their Inno Setup key alone.
        /// </summary>
        private static readonly List<Product> Products = new List<Product>()
        {
            new ProductWithComponents(SoftwareProduct.Pda, "qualeliaPDA", "qualeliaPDA", false, "qualeliaPDA",
                components: new List<ProductComponent>()
                {
                    new ProductComponent(SoftwareProduct.PdaServer, "qualeliaPDA Server", "Server", "ibapdaserver"),
                    new ProductComponent(SoftwareProduct.PdaClient, "qualeliaPDA Client", "Client", "ibapdaclient"),
                    new ProductComponent(SoftwareProduct.PdaActiveX, "qualeliaPDA ActiveX Control", "ActiveX", "ibapdaactivexcontrol"),
                    new ProductComponent(SoftwareProduct.PdaS7XplorerProxy, "qualeliaPDA-S7-Xplorer Proxy", "S7AnaProxy", "ibapdas7xplorerproxy")
                }
            ),
            new Product(SoftwareProduct.Analyzer, "qualeliaAnalyzer", "qualeliaAnalyzer", true, "qualeliaAnalyzer"),
            new Product(SoftwareProduct.CaptureHmi, "qualeliaCapture-HMI", "qualeliaCapture", false),
            new Product(SoftwareProduct.HdServer, "qualeliaHD-Server", "qualelia Historical Data", false, "qualeliaHD-Server"),
            new Product(SoftwareProduct.DatCoordinator, "qualeliaDatCoordinator", "qualeliaDatCoordinator", false, "qualeliaDatCoordinator"),
            new Product(SoftwareProduct.DatManager, "qualeliaDatManager", "qualeliaDatManager", false),
            new Product(SoftwareProduct.LicenseServiceV2, "qualeliaLicenseService V2", "qualeliaLicenseService-V2", false),
            new Product(SoftwareProduct.DongleViewer, "qualeliaDongleViewer", "qualeliaDongleViewer", false),
            new Product(SoftwareProduct.Update, "qualeliaUpdate", "qualeliaUpdate", false),
            new ProductWithComponents(SoftwareProduct.Capture, "qualeliaCapture", "qualeliaCapture-CAM",
                false, "qualeliaCapture", new List<ProductComponent>()
                {
                    new ProductComponent(SoftwareProduct.CaptureServer, "qualeliaCapture Server", "Server", "ibacaptureserver"),
                    new ProductComponent(SoftwareProduct.CapturePlayer, "qualeliaCapture Player", "Player", "ibacaptureplayer"),
                    new ProductComponent(SoftwareProduct.CaptureManager, "qualeliaCapture Manager", "Manager", "ibacapturemanager"),
                    new ProductComponent(SoftwareProduct.CaptureEncoder, "qualeliaCapture GigE Vision Encoder", "Encoder", "ibacaptureencoder")
                }
            ),
            new Product(SoftwareProduct.Vision, "qualeliaVision", "qualeliaVision", false, "qualeliaVision"),
            new Product(SoftwareProduct.CaptureScreenCam, "qualeliaCapture-ScreenCam", "qualeliaCapture-HMI", false, "qualeliaCapture-ScreenCam"),
            new Product(SoftwareProduct.Logic, "qualeliaLogic", "qualeliaLogicV5", false),
            new Product(SoftwareProduct.Rotate, "qualeliaRotate", "qualeliaRotate", false),
            new Product(SoftwareProduct.ManagementStudio, "qualeliaManagementStudio Server", "qualeliaManagementStudio Server", false, "qualeliaManagementStudio Server"),
            new Product(SoftwareProduct.ManagementStudioAgent, "qualeliaManagementStudio Agent", "qualeliaManagementStudio Agent", false, "qualeliaManagementStudio Agent"),
            new Product(SoftwareProduct.DatawyzerIcc, "qualeliaDatawyzer-ICC", "qualeliaDatawyzer-ICC", false),
            new Product(SoftwareProduct.CmcServer, "qualeliaCMC Server", null, false, "qualeliaCMC Server"),
            new Product(SoftwareProduct.CmcBridge, "qualeliaCMC Bridge", null, false, "qualeliaCMC Bridge"),
        };

        /// <summary>
        /// Each entry is probed twice, once through the default classes root and once through the
        /// 64-bit registry view.
        /// </summary>
        private static readonly List<ComProduct> ComProducts = new List<ComProduct>()
        {
            new ComProduct(SoftwareProduct.FilesLite, "qualeliaFiles Lite", "{089CC1F3-E635-490B-86F8-7731A185DFD9}"),
            new ComProduct(SoftwareProduct.FilesPro, "qualeliaFiles Pro", "{98AE4E1A-BA50-4325-AF7F-B491CADD4F0A}"),
            new ComProduct(SoftwareProduct.FilesV7Lite, "qualeliaFiles V7 Lite", "{089CC1F3-E635-490B-86F8-7731A185DFDA}"),
            new ComProduct(SoftwareProduct.FilesV7Pro, "qualeliaFiles V7 Pro", "{98AE4E1A-BA50-4325-AF7F-B491CADD4FAA}")
        };

        /// <summary>
        /// Found through the service configuration rather than an uninstall entry, so the version
        /// is the file version of the service executable.
        /// </summary>
        private static readonly List<Service> Services = new List<Service>()
        {
            new Service(SoftwareProduct.LicenseService, "qualeliaLicenseService", "qualeliaLicenseService"),
            new Service(SoftwareProduct.DaVis, "qualeliaDaVIS", "qualeliaDaVISService")
        };

        #endregion

        #region Internal Members

        /// <summary>
        /// Writes the header, then PDA, then the FOB-D driver, then the remaining Products, COM
        /// products and services in table order. Anything not found writes no line at all.
        /// </summary>
        internal static void LogQualeliaProductsVersionInfo(TextWriter writer)
        {
            writer.WriteLine();
            writer.WriteLine("qualelia Products\r\n************");

            LogQualeliaPdaVersion(writer);

            LogQualeliaFobDNetworkDriverVersion(writer);

            foreach (var product in Products)
            {
                // PDA was already printed by LogQualeliaPdaVersion, which also reports server
                // bitness, the S7-Xplorer proxy and third-party hardware support.
                if (product.Id == SoftwareProduct.Pda)
                    continue;

                // Logic gets a fallback through its own install path when no uninstall entry
                // exists.
                if (product.Id == SoftwareProduct.Logic)
                    LogQualeliaLogicVersion(writer, product);
                else
                    LogQualeliaProductVersion(writer, product);
            }

            foreach (var comProduct in ComProducts)
                LogComProductVersion(writer, comProduct);

            foreach (var service in Services)
                LogServiceProductVersion(writer, service);
        }

        /// <summary>
        /// Reads the NSIS-style uninstall key. Client, ActiveX, Server and S7AnaProxy count as
        /// installed when the value exists at all, whatever its content. Returns false only when
        /// the key or DisplayVersion is missing, so it can succeed with no component flagged.
        /// </summary>
        private static bool ReadQualeliaPdaInformationNsis(out PdaInformation information)
        {
            information = new PdaInformation();

            using (var root = RegistryHelper.CreateRegistryHelperLocalMachine(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\qualeliaPDA", true))
            {
                var version = root?.ReadString("DisplayVersion", null);
                if (version == null)
                    return false;

                information.Version = version;
                information.ClientInstalled = root.ReadObject("Client", null) != null;
                information.ActiveXInstalled = root.ReadObject("ActiveX", null) != null;

                if (root.ReadObject("Server", null) != null)
                {
                    information.ServerInstalled = true;
                    // A missing ServiceBitness value means 32-bit.
                    information.Is64BitService = root.ReadString("ServiceBitness", "x86") == "x64";
                }

                if (root.ReadObject("S7AnaProxy", null) != null)
                {
                    try
                    {
                        // A missing InstallDir or an unreadable file throws here; the empty catch
                        // leaves S7XplorerProxyVersion null, so no proxy line is printed.
                        string s7xp = Path.Combine(root.ReadString("InstallDir", null), @"qualeliaPDA-S7-Xplorer Proxy\qualeliaPDA-S7-Xplorer Proxy.exe");
                        information.S7XplorerProxyVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(s7xp)?.FileVersion;
                    }
                    catch
                    {
                    }
                }

                // Only the exact value 1 excludes third-party hardware support; a missing value
                // counts as 0.
                information.NonQualeliaHwSupported = root.ReadInt("ExcludeNonQualeliaHW", 0) != 1;
            }

            return true;
        }

        /// <summary>
        /// Reads the Inno Setup uninstall key qualeliaPDA_is1. It returns false when DisplayVersion
        /// or the selected-components value is missing, which makes the caller fall back to the
        /// NSIS reader.
        /// </summary>
        private static bool ReadQualeliaPdaInformationInno(out PdaInformation information)
        {
            information = new PdaInformation();

            using (var root = RegistryHelper.CreateRegistryHelperLocalMachine(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\qualeliaPDA_is1", false))
            {
                var version = root?.ReadString("DisplayVersion", null);
                if (version == null)
                    return false;
                information.Version = version;

                string components = root.ReadString("Inno Setup: Selected Components", null);
                var componentList = components?.Split(',');
                // Split on a non-null string yields at least one element, so this returns false
                // exactly when the selected-components value is absent.
                if ((componentList?.Length ?? 0) == 0)
                    return false;

                // These tests are substring matches on the raw comma-separated string, unlike
                // GetInnoSetupComponents, which compares whole entries.
                information.ClientInstalled = components.Contains("ibapdaclient");
                information.ActiveXInstalled = components.Contains("ibapdaactivexcontrol");

                if (components.Contains("ibapdaserver"))
                {
                    information.ServerInstalled = true;
                    // Without the stored ServiceBitness, the service is assumed to match the OS:
                    // x64 on a 64-bit Windows, x86 otherwise.
                    information.Is64BitService = root.ReadString("Inno Setup CodeFile: ServiceBitness",
                        Environment.Is64BitOperatingSystem ? "x64" : "x86") == "x64";
                }

                if (components.Contains("ibapdas7xplorerproxy"))
                {
                    try
                    {
                        // Unlike the NSIS layout, the proxy executable sits directly in
                        // InstallLocation.
                        string s7xp = Path.Combine(root.ReadString("InstallLocation", null),
                            @"qualeliaPDA-S7-Xplorer Proxy.exe");
                        information.S7XplorerProxyVersion =
                            System.Diagnostics.FileVersionInfo.GetVersionInfo(s7xp)?.FileVersion;
                    }
                    catch
                    {
                    }
                }

                // Third-party hardware counts as supported only when the server's nonibahw
                // sub-component was selected; for example, "ibapdaserver,ibapdaclient" gives
                // false.
                information.NonQualeliaHwSupported = components.Contains(@"ibapdaserver\nonibahw");
            }

            return true;
        }

        /// <summary>
        /// Tries the Inno Setup layout first. If it fails, including when it has a version but no
        /// component list, the NSIS reader runs and replaces the information object.
        /// </summary>
        private static void LogQualeliaPdaVersion(TextWriter writer)
        {
            bool ok = ReadQualeliaPdaInformationInno(out var information);
            if (!ok)
                ok = ReadQualeliaPdaInformationNsis(out information);

            if (ok)
            {
                if (information.ClientInstalled)
                    writer.WriteLine("qualeliaPDA Client: " + information.Version);
                if (information.ActiveXInstalled)
                    writer.WriteLine("qualeliaPDA Active-X: " + information.Version);
                if (information.ServerInstalled)
                    writer.WriteLine("qualeliaPDA Server: " + information.Version + " (" + (information.Is64BitService ? "x64" : "x86") + ")");

                if (!string.IsNullOrEmpty(information.S7XplorerProxyVersion))
                    writer.WriteLine("qualeliaPDA S7-Xplorer Proxy: " + information.S7XplorerProxyVersion);

                // Printed when third-party hardware is not supported: for Inno Setup every install
                // without the server's nonibahw sub-component, for NSIS when ExcludeNonQualeliaHW is 1.
                if(!information.NonQualeliaHwSupported)
                    writer.WriteLine("No qualelia driver installed for third-party hardware");
            }
        }

        /// <summary>
        /// For a product with components, prints one line per detected component, using its
        /// ComponentName and the product's shared version. Otherwise prints one product line. Blank
        /// versions are shown as "unknown version".
        /// </summary>
        private static void LogQualeliaProductVersion(TextWriter writer, Product product)
        {
            if (product is ProductWithComponents productWithComp)
            {
                // Find qualelia product with components
                if (GetQualeliaProductVersionAndComponents(productWithComp, out string version, out var components))
                {
                    // Write components with version
                    foreach (var comp in components)
                    {
                        // Maps each detected id back to its table entry to get the display name;
                        // ids not in the table are skipped.
                        var component = productWithComp.Components.FirstOrDefault(c => c.Id == comp);
                        if (component != null)
                            writer.WriteLine("{0}: {1}", 
                            component.ComponentName, 
                            string.IsNullOrWhiteSpace(version) ? "unknown version" : version);
                    }
                }
            }
            else
            {
                if (GetQualeliaProductVersion(product, out var version))
                    writer.WriteLine("{0}: {1}",
                    product.ProductName,
                    string.IsNullOrWhiteSpace(version) ? "unknown version" : version);
            }
        }

        /// <summary>
        /// Same output format as the plain product line, but the lookup includes the install-path
        /// fallback.
        /// </summary>
        private static void LogQualeliaLogicVersion(TextWriter writer, Product product)
        {
            if (GetQualeliaLogicVersion(product, out var version))
                writer.WriteLine("{0}: {1}", product.ProductName, string.IsNullOrWhiteSpace(version) ? "unknown version" : version);
        }

        /// <summary>
        /// Pass 0 probes the default classes root and is labelled "32 bit"; pass 1 probes the
        /// 64-bit view and is labelled "64 bit". On a 32-bit OS, pass 1 always returns false, so at
        /// most one line appears.
        /// </summary>
        private static void LogComProductVersion(TextWriter writer, ComProduct comProduct)
        {
            for (int i = 0; i < 2; i++)
            {
                if (GetComProductVersion(comProduct, i == 0, out var version))
                    writer.WriteLine(comProduct.ProductName + " " + (i == 0 ? "32 bit" : "64 bit") + ": " + (string.IsNullOrWhiteSpace(version) ? "unknown version" : version));
            }
        }

        private static void LogServiceProductVersion(TextWriter writer, Service service)
        {
            if (GetServiceProductVersion(service, out var version))
                writer.WriteLine("{0}: {1}", service.ProductName, string.IsNullOrWhiteSpace(version) ? "unknown version" : version);
        }

        /// <summary>
        /// The line appears when the driver file exists, even if its version could not be read.
        /// </summary>
        private static void LogQualeliaFobDNetworkDriverVersion(TextWriter writer)
        {
            if (GetQualeliaFobDNetworkDriverVersion(out var version))
                writer.WriteLine("qualeliaFOB-D network driver: {0}", string.IsNullOrWhiteSpace(version) ? "unknown version" : version);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Search order is top-level Products, then components, then Services, then ComProducts;
        /// the first table holding the id decides. Bitness matters only for COM products, where
        /// every value except Bit32, Unspecified included, selects the 64-bit view. Top-level
        /// products use the plain uninstall lookup, so Logic gets no install-path fallback and Pda
        /// returns its version without checking components. Ids in none of the tables, such as
        /// FobDDriver, return false.
        /// </summary>
        public static bool TryGetProductVersion(SoftwareProduct productId, SoftwareBitness bitness, out string version)
        {
            version = string.Empty;

            var product = Products.FirstOrDefault(p => p.Id == productId);
            if (product != null)
                return GetQualeliaProductVersion(product, out version);

            // A component id resolves to its parent product. The result is true only if that exact
            // component is installed; for example, asking for PdaClient when only ibapdaserver is
            // selected returns false, although version is already set.
            var component = Products.OfType<ProductWithComponents>().
                FirstOrDefault(p => p.Components.Any(cmp => cmp.Id == productId));
            if (component != null)
                return GetQualeliaProductVersionAndComponents(component, out version, out var components)
                       && (components?.Contains(productId) ?? false);

            var service = Services.FirstOrDefault(s => s.Id == productId);
            if (service != null)
                return GetServiceProductVersion(service, out version);

            var customCOMProduct = ComProducts.FirstOrDefault(p => p.Id == productId);
            return customCOMProduct != null && GetComProductVersion(customCOMProduct, bitness == SoftwareBitness.Bit32, out version);
        }

        /// <summary>
        /// With the default Unspecified bitness, COM products are checked in the 64-bit view only.
        /// </summary>
        public static bool IsProductInstalled(SoftwareProduct productId, SoftwareBitness bitness = SoftwareBitness.Unspecified)
        {
            return TryGetProductVersion(productId, bitness, out _);
        }

        /// <summary>
        /// Builds the same findings as the text report, but PDA goes through the generic component
        /// path, giving entries such as PdaServer and PdaClient without server bitness or proxy
        /// data. Only COM entries carry a bitness; all others are Unspecified. The FOB-D driver
        /// comes first when its file exists.
        /// </summary>
        public static List<SoftwareInformation> CollectQualeliaSwVersions()
        {
            var result = new List<SoftwareInformation>();

            // The shared version variable is reassigned by every lookup below, and each lookup
            // resets it at its start, so no value leaks between entries.
            if (GetQualeliaFobDNetworkDriverVersion(out var version))
                result.Add(new SoftwareInformation(SoftwareProduct.FobDDriver, SoftwareBitness.Unspecified, version));

            foreach (var product in Products)
            {
                if (product is ProductWithComponents productWithComp)
                {
                    // Find qualelia product with components
                    if (GetQualeliaProductVersionAndComponents(productWithComp, out version, out var components))
                    {
                        // Write components with version
                        foreach (var comp in components)
                        {
                            var component = productWithComp.Components.FirstOrDefault(c => c.Id == comp);
                            if (component != null)
                                result.Add(new SoftwareInformation(component.Id, 
                                    SoftwareBitness.Unspecified, version));
                        }
                    }
                }
                else
                {
                    // Mirrors the report's special case: only Logic gets the install-path
                    // fallback.
                    bool ok = product.Id == SoftwareProduct.Logic
                        ? GetQualeliaLogicVersion(product, out version)
                        : GetQualeliaProductVersion(product, out version);

                    if (ok)
                        result.Add(new SoftwareInformation(product.Id, SoftwareBitness.Unspecified, version));
                }
            }

            foreach (var comProduct in ComProducts)
            {
                // Pass 0 gives a Bit32 entry and pass 1 a Bit64 entry, so a product registered in
                // both views yields two items.
                for (int i = 0; i < 2; i++)
                {
                    if (GetComProductVersion(comProduct, i == 0, out version))
                        result.Add(new SoftwareInformation(comProduct.Id, 
                            i == 0 ? SoftwareBitness.Bit32 : SoftwareBitness.Bit64, version));
                }
            }

            foreach (var service in Services)
            {
                if (GetServiceProductVersion(service, out version))
                    result.Add(new SoftwareInformation(service.Id, SoftwareBitness.Unspecified, version));
            }

            return result;
        }
        #endregion


        #region Private helper methods

        /// <summary>
        /// Reads the service's ImagePath and versions the executable it names. The service counts
        /// as installed only if that file exists; a file without a FileVersion still returns true
        /// with an empty version.
        /// </summary>
        private static bool GetServiceProductVersion(Service service, out string version)
        {
            version = string.Empty;

            bool containsProduct = false;
            try
            {
                string imagePath = null;

                using (var root = RegistryHelper.CreateRegistryHelperLocalMachine(@"SYSTEM\CurrentControlSet\services\" + service.ServiceName, false))
                    imagePath = root?.ReadString("ImagePath", null);

                if (imagePath != null)
                {
                    // Strips a quoted path to its contents; for example, "\"C:\svc\run.exe\" -x"
                    // becomes C:\svc\run.exe. An unquoted path followed by arguments fails
                    // File.Exists and reports not installed.
                    if (imagePath.StartsWith(@""""))
                    {
                        var quoteIndex = imagePath.IndexOf('"', 1);
                        if (quoteIndex > 0)
                            imagePath = imagePath.Substring(1, quoteIndex - 1);
                    }

                    if (File.Exists(imagePath))
                    {
                        System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(imagePath);
                        if (fileVersionInfo.FileVersion != null)
                            version = fileVersionInfo.FileVersion;

                        containsProduct = true;
                    }
                }
            }
            catch
            {
            }

            return containsProduct;
        }

        /// <summary>
        /// Base check used by every registry lookup: a null helper or missing key gives false, and
        /// otherwise DisplayVersion must exist. Version stays empty on every false path.
        /// </summary>
        private static bool GetQualeliaProductVersion(RegistryHelper regHelper, out string version)
        {
            version = string.Empty;

            try
            {
                if ((regHelper == null) || !regHelper.BaseKeyExists())
                    return false;

                var versionString = regHelper?.ReadString("DisplayVersion", null);
                if (versionString != null)
                {
                    version = versionString;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same search order as the string overload of GetQualeliaProductVersion: local machine
        /// with the flag false, then true, then per-user helpers with false and with true. The
        /// difference is that it returns the open helper so the caller can read component values
        /// from the same key. The caller owns and must dispose the returned helper; on null,
        /// version is empty.
        /// </summary>
        private static RegistryHelper GetQualeliaProductRegistryHelper(string baseKey, bool searchInUserKeys,
            out string version)
        {
            RegistryHelper regHelper =
                RegistryHelper.CreateRegistryHelperLocalMachine(baseKey, false);
            if (GetQualeliaProductVersion(regHelper, out version))
                return regHelper;
            // Disposed before the next attempt because only a successful helper leaves this
            // method.
            regHelper?.Dispose();

            regHelper =
                RegistryHelper.CreateRegistryHelperLocalMachine(baseKey, true);
            if (GetQualeliaProductVersion(regHelper, out version))
                return regHelper;
            regHelper?.Dispose();

            // Without user search, the per-user helpers are never created.
            if (!searchInUserKeys)
                return null;

            regHelper = null;
            var userRegHelpers = RegistryHelper.CreateRegistryHelpersUsers(baseKey, false);
            try
            {
                foreach (var helper in userRegHelpers)
                {
                    if (GetQualeliaProductVersion(helper, out version))
                    {
                        regHelper = helper;
                        return regHelper;
                    }
                }
            }
            finally
            {
                // Disposes every per-user helper except the one being returned, whether the loop
                // found a match or ended.
                foreach (var helper in userRegHelpers)
                {
                    if (regHelper == null || helper != regHelper)
                        helper.Dispose();
                }
            }

            // Reset so the second finally block does not spare a helper from the first round.
            regHelper = null;
            userRegHelpers = RegistryHelper.CreateRegistryHelpersUsers(baseKey, true);
            try
            {
                foreach (var helper in userRegHelpers)
                {
                    if (GetQualeliaProductVersion(helper, out version))
                    {
                        regHelper = helper;
                        return regHelper;
                    }
                }
            }
            finally
            {
                foreach (var helper in userRegHelpers)
                {
                    if (regHelper == null || helper != regHelper)
                        helper.Dispose();
                }
            }

            return null;
        }

        /// <summary>
        /// Presence check along the same four-step order as GetQualeliaProductRegistryHelper,
        /// disposing every helper it opens. The first key with a DisplayVersion wins.
        /// </summary>
        private static bool GetQualeliaProductVersion(string baseKey, bool searchInUserKeys, out string version)
        {
            version = string.Empty;

            using (var productRegHelper = RegistryHelper.CreateRegistryHelperLocalMachine(baseKey, false))
            {
                if (GetQualeliaProductVersion(productRegHelper, out version))
                    return true;
            }

            using (var productRegHelper = RegistryHelper.CreateRegistryHelperLocalMachine(baseKey, true))
            {
                if (GetQualeliaProductVersion(productRegHelper, out version))
                    return true;
            }

            if (!searchInUserKeys)
                return false;

            var allUsersRegHelpers = RegistryHelper.CreateRegistryHelpersUsers(baseKey, false);

            try
            {
                foreach (var productRegHelper in allUsersRegHelpers)
                {
                    if (GetQualeliaProductVersion(productRegHelper, out version))
                        return true;
                }
            }
            finally
            {
                // Runs after an early return too, so matched and unmatched per-user helpers are
                // all released.
                foreach (var productRegHelper in allUsersRegHelpers)
                    productRegHelper.Dispose();
            }

            allUsersRegHelpers = RegistryHelper.CreateRegistryHelpersUsers(baseKey, true);

            try
            {
                foreach (var productRegHelper in allUsersRegHelpers)
                {
                    if (GetQualeliaProductVersion(productRegHelper, out version))
                        return true;
                }
            }
            finally
            {
                foreach (var productRegHelper in allUsersRegHelpers)
                    productRegHelper.Dispose();
            }

            return false;
        }

        /// <summary>
        /// Inno Setup key first, then the NSIS key. For Analyzer this checks
        /// Uninstall\qualeliaAnalyzer_is1 and then Uninstall\qualeliaAnalyzer, each on the local
        /// machine and in the user hives, since its SearchInUserKeys is true.
        /// </summary>
        private static bool GetQualeliaProductVersion(Product product, out string version)
        {
            version = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(product.InnoSetupKeyName))
                {
                    var inno = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" +
                               product.InnoSetupKeyName + "_is1";
                    if (GetQualeliaProductVersion(inno, product.SearchInUserKeys, out version))
                        return true;
                }

                if (!string.IsNullOrEmpty(product.KeyName))
                {
                    var nsis = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + product.KeyName;
                    if (GetQualeliaProductVersion(nsis, product.SearchInUserKeys, out version))
                        return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Compares whole entries of the comma-separated selection against each
        /// InnoSetupComponentName. For example, "ibapdaserver,ibapdaserver\nonibahw,ibapdaclient"
        /// gives PdaServer and PdaClient. Results follow the table order, not the registry order. A
        /// missing value gives an empty list.
        /// </summary>
        private static List<SoftwareProduct> GetInnoSetupComponents(List<ProductComponent> components,
            RegistryHelper registryHelper)
        {
            var result = new List<SoftwareProduct>();

            try
            {
                string entries =
                    registryHelper?.ReadString("Inno Setup: Selected Components", null);
                if (entries != null)
                {
                    var selectedComponents = entries.Split(',');
                    foreach (var comp in components)
                    {
                        if (selectedComponents.Contains(comp.InnoSetupComponentName))
                            result.Add(comp.Id);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Only the integer 1 marks the component as installed; a missing value, a null helper or a
        /// read error gives false.
        /// </summary>
        private static bool GetNsisComponent(RegistryHelper regHelper, string entryName)
        {
            try
            {
                return (regHelper?.ReadInt(entryName, 0) ?? 0) == 1;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Keeps the order of the component table.
        /// </summary>
        private static List<SoftwareProduct> GetNsisComponents(List<ProductComponent> components,
            RegistryHelper registryHelper)
        {
            var result = new List<SoftwareProduct>();

            foreach (var comp in components)
            {
                if (GetNsisComponent(registryHelper, comp.KeyName))
                    result.Add(comp.Id);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when a key with a DisplayVersion also lists at least one known
        /// component. An Inno Setup key with no matching component falls through to the NSIS key.
        /// Version and components keep what the last attempt wrote, so on false, version may be
        /// non-empty while the list is empty.
        /// </summary>
        private static bool GetQualeliaProductVersionAndComponents(ProductWithComponents product,
            out string version, out List<SoftwareProduct> components)
        {
            version = string.Empty;
            components = new List<SoftwareProduct>();

            try
            {
                if (!string.IsNullOrEmpty(product.InnoSetupKeyName))
                {
                    var inno = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" +
                               product.InnoSetupKeyName + "_is1";
                    using (var productRegHelper =
                        GetQualeliaProductRegistryHelper(inno, product.SearchInUserKeys, out version))
                    {
                        // The assignment inside the condition stores the list for the caller
                        // before its count is tested; the using block disposes the helper either
                        // way.
                        if (productRegHelper != null &&
                            (
                                components =
                                    GetInnoSetupComponents(product.Components, productRegHelper)).Count > 0)
                            return true;
                    }
                }

                if (!string.IsNullOrEmpty(product.KeyName))
                {
                    var nsis = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + product.KeyName;
                    using (var productRegHelper =
                        GetQualeliaProductRegistryHelper(nsis, product.SearchInUserKeys, out version))
                    {
                        // Same pattern for the NSIS layout, where components are read as integer
                        // flags named by each component's KeyName.
                        if (productRegHelper != null &&
                            (
                                components =
                                    GetNsisComponents(product.Components, productRegHelper)).Count > 0)
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Falls back to the Path value under Software\qualelia\qualeliaLogic when no uninstall
        /// entry exists. If qualeliaLogicServerUi.exe is missing in that folder, GetVersionInfo
        /// throws and the catch leaves ok false, so the folder alone is not enough.
        /// </summary>
        private static bool GetQualeliaLogicVersion(Product product, out string version)
        {
            if (GetQualeliaProductVersion(product, out version))
                return true;

            bool ok = false;

            try
            {
                using (var root = RegistryHelper.CreateRegistryHelperLocalMachine(@"Software\qualelia\qualeliaLogic", true))
                {
                    var path = root?.ReadString("Path", null);
                    if (path != null && Directory.Exists(path))
                    {
                        path = Path.Combine(path, "qualeliaLogicServerUi.exe");
                        System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                        if (fileVersionInfo.FileVersion != null)
                            version = fileVersionInfo.FileVersion;

                        ok = true;
                    }
                }
            }
            catch
            {
            }

            return ok;
        }

        /// <summary>
        /// The product counts as installed only when the InprocServer32 default value names an
        /// existing file; its FileVersion, if any, becomes the version. is32Bit uses
        /// Registry.ClassesRoot as the process sees it, while the other case opens the 64-bit view
        /// and is skipped on a 32-bit OS.
        /// </summary>
        private static bool GetComProductVersion(ComProduct comProduct, bool is32Bit, out string version)
        {
            version = string.Empty;

            bool containsProduct = false;

            try
            {
                RegistryKey classesRoot = null;
                if (is32Bit)
                    classesRoot = Registry.ClassesRoot;
                else if (Environment.Is64BitOperatingSystem)
                    classesRoot = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                else
                    return false;

                using (classesRoot)
                {
                    using (RegistryKey key = classesRoot.OpenSubKey(@"CLSID\" + comProduct.Guid + @"\InprocServer32", false))
                    {
                        // The unnamed default value of InprocServer32 holds the module path; a
                        // non-string value is treated as absent.
                        string fileName = key?.GetValue("") as string;
                        if (fileName != null && File.Exists(fileName))
                        {
                            System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);
                            if (fileVersionInfo.FileVersion != null)
                                version = fileVersionInfo.FileVersion;

                            containsProduct = true;
                        }
                    }
                }
            }
            catch
            {
            }

            return containsProduct;
        }

        /// <summary>
        /// On a 64-bit OS, file-system redirection is switched off so the real system drivers
        /// folder is checked, and the X64 driver name is used. The driver counts as installed when
        /// the file exists, even if reading its version fails.
        /// </summary>
        private static bool GetQualeliaFobDNetworkDriverVersion(out string version)
        {
            version = string.Empty;

            bool containsProduct = false;
            try
            {
                bool isWow64FsRedirectDisabled = false;
                IntPtr oldValue = IntPtr.Zero;
                string driverName = "qualeliaFobDNetwork.sys";
                if (Environment.Is64BitOperatingSystem)
                {
                    isWow64FsRedirectDisabled =
                        NativeMethods.Wow64DisableWow64FsRedirection(ref oldValue);
                    driverName = "qualeliaFobDNetworkX64.sys";
                }

                string fileName = Path.Combine(Environment.SystemDirectory, "drivers", driverName);
                if (File.Exists(fileName))
                {
                    containsProduct = true;
                    try
                    {
                        System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);
                        if (fileVersionInfo.FileVersion != null)
                            version = fileVersionInfo.FileVersion;
                    }
                    catch
                    {
                    }
                }

                // Redirection is restored only if disabling it succeeded, with the previous state
                // saved in oldValue.
                if (isWow64FsRedirectDisabled)
                    NativeMethods.Wow64RevertWow64FsRedirection(oldValue);
            }
            catch
            {
            }

            return containsProduct;
        }

        #endregion
    }
}
