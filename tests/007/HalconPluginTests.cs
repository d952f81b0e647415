/*
 * Tests the HALCON machine-vision plugin end to end against a throwaway install folder. HalconRoot
 * is shared through IClassFixture. It builds a folder holding the HalconDotNet assembly under
 * bin/dotnet35 and an HDevelop program with one pass-through procedure, and deletes both once the
 * class's tests finish. Each test instance first sets random keys into Crypt, and the tests then
 * cover install detection, settings XML and checksums, the settings editor control, procedure
 * calls through the plugin's type factory, image creation and the debug server a program starts.
 * Tests that set HALCONROOT clear it in a finally block so no value is left behind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using HalconDotNet;
using qualelia.Capture;
using qualelia.Capture.MachineVision;
using qualelia.Capture.MachineVision.Config;
using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Capture.MachineVision.Plugins.Halcon;
using qualelia.CaptureCAM.Utility;
using Xunit;
using PixelFormat = qualelia.Capture.MachineVision.PixelFormat;

namespace qualelia.Tests.Halcon007
{
    /// <summary>A HALCON root (bin/dotnet35/halcondotnet.dll, the stand-in) and a one-procedure .hdev in a temp folder.</summary>
    public sealed class HalconRoot : IDisposable
    {
        /// <summary>
        /// The main procedure calls pass_through, which declares one parameter of each kind (iconic
        /// in and out, control in and out) and copies both inputs to its outputs. Its docu short
        /// text is what GetInfo("short") returns later.
        /// </summary>
        public const string Hdev = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<hdevelop file_version=""1.1"" halcon_version=""13.0"">
<procedure name=""main""><interface/><body><l>pass_through (Image, ImageOut, 1, Result)</l></body></procedure>
<procedure name=""pass_through"">
<interface>
<io><par name=""Image"" base_type=""iconic"" dimension=""0""/></io>
<oo><par name=""ImageOut"" base_type=""iconic"" dimension=""0""/></oo>
<ic><par name=""Value"" base_type=""ctrl"" dimension=""0""/></ic>
<oc><par name=""Result"" base_type=""ctrl"" dimension=""0""/></oc>
</interface>
<body><l>copy_image (Image, ImageOut)</l><l>Result := Value</l></body>
<docu id=""pass_through""><short lang=""en_US"">Passes image and value through.</short></docu>
</procedure>
</hdevelop>";

        /// <summary>
        /// A new GUID makes the folder unique to this fixture instance.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "q007-" + Guid.NewGuid().ToString("N"));
        public string Root => Path.Combine(Dir, "halcon");
        public string Program => Path.Combine(Dir, "program.hdev");

        public HalconRoot()
        {
            // CreateDirectory builds the whole bin/dotnet35 chain. The program file sits beside
            // the root, not inside it.
            var bin = Directory.CreateDirectory(Path.Combine(Root, "bin", "dotnet35")).FullName;
            File.Copy(typeof(HImage).Assembly.Location, Path.Combine(bin, "halcondotnet.dll"));
            File.WriteAllText(Program, Hdev);
        }

        /// <summary>
        /// Each call returns fresh settings, so a test can alter its copy without affecting others.
        /// </summary>
        public HalconPluginSettings Settings() => new HalconPluginSettings { HalconInstallPath = Root, HDevProgramPath = Program };

        /// <summary>
        /// A recursive delete removes the copied assembly and the program together.
        /// </summary>
        public void Dispose() => Directory.Delete(Dir, true);
    }

    /// <summary>
    /// One HalconRoot serves every test in the class, while xUnit makes a new instance and a new
    /// plugin per test.
    /// </summary>
    public class HalconPluginTests : IClassFixture<HalconRoot>
    {
        private readonly HalconRoot root;
        private readonly HalconPlugin plugin = new HalconPlugin();
        /// <summary>
        /// Every plugin object in these tests comes from this factory.
        /// </summary>
        private IPluginTypeFactory Factory => plugin.TypeFactory;

        /// <summary>
        /// Fills n bytes from the platform's cryptographic generator. The 32 bytes for KeyAes256
        /// give its 256 bits.
        /// </summary>
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The product's keys are not in the repo: the test, as host, hands in fresh random ones.
        public HalconPluginTests(HalconRoot root)
        {
            this.root = root;
            // Set in the constructor so the keys are in place before any test writes an encrypted
            // password. The Rijndael key goes in as Base64 text, the other keys as raw bytes.
            Crypt.InitializeKeys(new Crypt.Keys
            {
                KeyAes256 = Random(32),
                KeyRijndael = Convert.ToBase64String(Random(16)),
                SaltRijndael = Random(16),
                KeyXor = Random(16),
                KeyXorCameraView = Random(16),
            });
        }

        /// <summary>
        /// Records each Report as a level and message pair so tests can look for errors. Context
        /// enter and leave calls are ignored.
        /// </summary>
        private sealed class Callback : IWCFValidationCallback
        {
            public readonly List<(WCFValidationMessageType, string)> Reports = new List<(WCFValidationMessageType, string)>();
            public void Report(WCFValidationMessageType level, string message) => Reports.Add((level, message));
            public void EnterContext(bool bShowAlways, string msg, int imageIndex) { }
            public void LeaveContext() { }
        }

        /// <summary>
        /// Copies one w × h byte plane from the image's pointers; index picks the channel, 0 by
        /// default.
        /// </summary>
        private static byte[] Plane(IMVImage image, int index = 0)
        {
            var pointers = image.GetImagePointers(out _, out int w, out int h);
            var bytes = new byte[w * h];
            Marshal.Copy(pointers[index], bytes, 0, bytes.Length);
            return bytes;
        }

        [Fact]
        public void Installation_IsDetectedByVersion_AndValidated()
        {
            // With the second argument true, detection fails on this folder. A missing folder
            // gives false and version 0.0.
            Assert.True(HalconPlugin.IsHalconInstalled(root.Root, false, out var version));
            Assert.Equal(new Version(13, 0, 0, 0), version);
            Assert.False(HalconPlugin.IsHalconInstalled(root.Root, true, out _));
            Assert.False(HalconPlugin.IsHalconInstalled(Path.Combine(root.Dir, "missing"), false, out version));
            Assert.Equal(new Version(0, 0), version);

            // FindHalconRootEnvVar returns the HALCONROOT value. Clearing it in finally keeps it
            // from reaching other tests.
            Environment.SetEnvironmentVariable("HALCONROOT", root.Root);
            try { Assert.Equal(root.Root, HalconPlugin.FindHalconRootEnvVar()); }
            finally { Environment.SetEnvironmentVariable("HALCONROOT", null); }

            // A missing install folder yields exactly one error whose text names the path, yet
            // CheckMinRequirements reports nothing for the same settings.
            Assert.Empty(plugin.ValidatePlugin(root.Settings()));
            var missing = root.Settings();
            missing.HalconInstallPath = Path.Combine(root.Dir, "missing");
            var error = Assert.Single(plugin.ValidatePlugin(missing));
            Assert.Equal(QualeliaMessageType.Error, error.MessageType);
            Assert.Contains(missing.HalconInstallPath, error.Text);
            Assert.Empty(plugin.CheckMinRequirements(missing));
            Assert.Equal(("Halcon", "MVTec HALCON"), (plugin.Name, plugin.DisplayName));
        }

        // Every field survives ToXmlString/FromXmlString; the password only encrypted.
        [Fact]
        public void Settings_RoundTripThroughXml_WithEncryptedPassword()
        {
            // Every field is set to a non-default value so it can be found in the XML.
            var settings = new HalconPluginSettings
            {
                HalconXL = true, HDevProgramPath = "p.hdev", ExternalProcedurePath = "procs", HalconInstallPath = "halcon",
                DebugSettings = new DebugSettings { Enabled = true, Password = "secret", Port = 4242 },
            };
            // Booleans are written as 1, and the password as a 0x-prefixed string, with the plain
            // text absent from the whole document.
            var xml = settings.ToXmlString();
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var e = doc.DocumentElement;
            Assert.Equal(("1", "p.hdev", "procs", "halcon"), (e["UseHalconXL"].InnerText, e["HDevProgramPath"].InnerText,
                e["ExternalProcedurePath"].InnerText, e["HalconInstallPath"].InnerText));
            Assert.Equal("1", e["DebugConfiguration"]["Enabled"].InnerText);
            Assert.Equal("4242", e["DebugConfiguration"]["Port"].InnerText);
            Assert.StartsWith("0x", e["DebugConfiguration"]["Password"].InnerText);
            Assert.DoesNotContain("secret", xml);

            // Reading back yields HalconPluginSettings with the decrypted password and every other
            // field restored, and the checksum matches the original.
            var back = (HalconPluginSettings)Factory.CreatePluginSettings().FromXmlString(xml, false, false);
            Assert.Equal((true, "p.hdev", "procs", "halcon"), (back.HalconXL, back.HDevProgramPath, back.ExternalProcedurePath, back.HalconInstallPath));
            Assert.Equal((true, "secret", 4242), (back.DebugSettings.Enabled, back.DebugSettings.Password, back.DebugSettings.Port));
            Assert.Equal(settings.GetChecksum(), back.GetChecksum());
        }

        [Fact]
        public void ValidateSettings_ReportsEachInvalidPath()
        {
            // A default settings object yields exactly two errors. The fixture's paths yield none,
            // and a missing external procedure folder adds one error that starts with the plugin's
            // resource text.
            Assert.Equal(2, new HalconPluginSettings().ValidateSettings().Count(m => m.MessageType == QualeliaMessageType.Error));
            var settings = root.Settings();
            Assert.Empty(settings.ValidateSettings());
            settings.ExternalProcedurePath = Path.Combine(root.Dir, "missing");
            var error = Assert.Single(settings.ValidateSettings());
            Assert.StartsWith(GetResource("ErrorInvalidExternalProcPath"), error.Text);
        }

        [Fact]
        public void Checksum_ChangesWithEveryField()
        {
            // Each action alters one field, debug fields included, and every one must change the
            // checksum.
            var changes = new Action<HalconPluginSettings>[]
            {
                s => s.HalconXL = true, s => s.HDevProgramPath = "x", s => s.ExternalProcedurePath = "x", s => s.HalconInstallPath = "x",
                s => s.DebugSettings.Enabled = true, s => s.DebugSettings.Password = "x", s => s.DebugSettings.Port = 1,
            };
            var original = root.Settings().GetChecksum();
            foreach (var change in changes)
            {
                // Fresh settings per change, so only that field differs from the original.
                var s = root.Settings();
                change(s);
                Assert.NotEqual(original, s.GetChecksum());
            }
        }

        /// <summary>
        /// Reads the plugin's resource text through non-public static properties, so tests compare
        /// against the same strings the plugin reports.
        /// </summary>
        private static string GetResource(string name) =>
            (string)typeof(HalconPlugin).Assembly.GetType("qualelia.Capture.MachineVision.Plugins.Halcon.Properties.Resources")
                .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        [Fact]
        public void SettingsEditor_WritesEachEditIntoTheSettings()
        {
            var settings = root.Settings();
            // Cleared so the editor must fill it from HALCONROOT.
            settings.HalconInstallPath = null;
            int refreshed = 0;
            Environment.SetEnvironmentVariable("HALCONROOT", root.Root);
            using (var form = new Form { Size = new Size(480, 240) })
            try
            {
                var ctrl = Factory.CreatePluginSettingsCtrl(settings);
                // Counts loads: a reload adds 100 and a plain load adds 1, so the final total
                // shows which kind ran and how often.
                ctrl.LoadProgramFunc = reload => { refreshed += reload ? 100 : 1; return true; };
                form.Controls.Add(ctrl);
                form.Show();
                // Searches the whole child tree and requires exactly one control per name.
                T Find<T>(string name) where T : Control => (T)ctrl.Controls.Find(name, true).Single();

                // Opening the editor writes the HALCONROOT path into the settings object, not only
                // into the text box.
                Assert.Equal(root.Root, settings.HalconInstallPath);
                Assert.Equal(root.Root, Find<TextBox>("tbHalconInstallPath").Text);
                Assert.Equal(root.Program, Find<TextBox>("tbHalconProgPath").Text);
                Assert.Equal("HDevelop program:", Find<Label>("lbProg").Text);
                // With debugging off, the port shows 57786 and the password box is read-only.
                Assert.Equal(57786, Find<NumericUpDown>("numericDebuggingPort").Value);
                Assert.True(Find<TextBox>("tbDebuggingPwd").ReadOnly);

                // Each edit is checked against the settings object at once, so the control writes
                // through on every change.
                Find<CheckBox>("ckHalconXL").Checked = true;
                Assert.True(settings.HalconXL);
                Find<CheckBox>("ckEnableDebugging").Checked = true;
                Assert.True(settings.DebugSettings.Enabled);
                // Turning debugging on unlocks both the password box and the port field.
                Assert.False(Find<TextBox>("tbDebuggingPwd").ReadOnly || Find<NumericUpDown>("numericDebuggingPort").ReadOnly);
                Find<NumericUpDown>("numericDebuggingPort").Value = 4711;
                Assert.Equal(4711, settings.DebugSettings.Port);
                var pwd = Find<TextBox>("tbDebuggingPwd");
                // Two successive texts check that later changes are written too, not only the
                // first.
                foreach (var typed in new[] { "p", "pw" })
                {
                    pwd.Text = typed;
                    Assert.Equal(typed, settings.DebugSettings.Password);
                }

                // The eye button unmasks the password only while it is held down. The protected
                // mouse handlers are invoked by reflection, and mouse-up masks it again.
                var eye = Find<Button>("btShowDebugPwd");
                var mouse = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(eye, new object[] { mouse });
                Assert.False(pwd.UseSystemPasswordChar);
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(eye, new object[] { mouse });
                Assert.True(pwd.UseSystemPasswordChar);

                // The refresh button performs a plain load, so the counter ends at 1.
                Find<Button>("btRefrHalconProg").PerformClick();
                Assert.Equal(1, refreshed);
            }
            finally { Environment.SetEnvironmentVariable("HALCONROOT", null); }
        }

        [Fact]
        public void Procedure_DescribesItsParameters_AndPassesInputsThrough()
        {
            // Program, procedure and call are each built from the one before, and the nested
            // usings dispose them in reverse order.
            using (var program = Factory.CreateDevProgram(root.Settings()))
            using (var procedure = Factory.CreateProcedure(program, "pass_through"))
            using (var call = procedure.CreateCall())
            {
                Assert.Equal(new[] { "pass_through" }, program.GetProcedureNames());
                // Parameter indexes start at 1, and pass_through has one parameter of each kind.
                Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { procedure.GetInputIconicParamCount(), procedure.GetOutputIconicParamCount(),
                    procedure.GetInputControlParamCount(), procedure.GetOutputControlParamCount() });
                Assert.Equal(new[] { "Image", "ImageOut", "Value", "Result" }, new[] { procedure.GetInputIconicParamName(1),
                    procedure.GetOutputIconicParamName(1), procedure.GetInputControlParamName(1), procedure.GetOutputControlParamName(1) });
                // Parameter info reads attributes of the .hdev par element, here base_type.
                Assert.Equal("iconic", procedure.GetInputIconicParamInfo(1, "base_type"));
                Assert.Equal("Passes image and value through.", procedure.GetInfo("short"));

                // A 3-channel 4×2 byte image, with 1..8 written into its second plane.
                var input = Factory.CreateImage("byte", 4, 2, 3);
                Marshal.Copy(Enumerable.Range(1, 8).Select(i => (byte)i).ToArray(), 0, input.GetImagePointers(out _, out _, out _)[1], 8);
                // Created at 1, AddRef makes 2. SetInputIconicParamObject takes over one
                // reference, so the next AddRef returns 2 rather than 3. The Release below and the
                // one at the end balance the two AddRefs.
                Assert.Equal(2, input.AddRef());
                call.SetInputIconicParamObject(1, input);
                Assert.Equal(2, input.AddRef()); // the hand-over used up one reference
                input.Release();

                var results = new List<object>();
                // The same call runs three times. A bool comes back as 1, a float as the double
                // 2.5, and an int array as an HTuple of length 2.
                foreach (var value in new object[] { true, 2.5f, new[] { 1, 2 } })
                {
                    call.SetInputCtrlParamTuple(1, value);
                    call.Execute();
                    results.Add(call.GetOutputCtrlParamObject(1));
                }
                Assert.Equal(1, results[0]);
                Assert.Equal(2.5, results[1]);
                Assert.Equal(2, ((HTuple)results[2]).TupleLength());

                // The output reads as RGB24, and its second plane equals the input's.
                using (var output = call.GetOutputIconicParamImage(1))
                {
                    Assert.Equal(PixelFormat.Rgb24, output.PixelFormat);
                    Assert.Equal(Plane(input, 1), Plane(output, 1));
                }
                input.Release();
            }
        }

        [Fact]
        public void Program_UnknownProcedureOrMissingFile_Throws()
        {
            // An unknown procedure name and a missing program file both raise HDevEngineException
            // from the factory.
            using (var program = Factory.CreateDevProgram(root.Settings()))
                Assert.Throws<HDevEngineException>(() => Factory.CreateProcedure(program, "main_x"));
            Assert.Throws<HDevEngineException>(() => Factory.CreateDevProgram(new HalconPluginSettings { HDevProgramPath = root.Dir + "/none.hdev" }));
        }

        /// <summary>
        /// One channel gives Gray8 with one pointer, and three give Rgb24 with three.
        /// </summary>
        [Theory]
        [InlineData(1, 1, PixelFormat.Gray8)]
        [InlineData(3, 3, PixelFormat.Rgb24)]
        public void CreateImage_GivesOnePointerPerChannel(int channels, int pointers, PixelFormat format)
        {
            using (var image = Factory.CreateImage("byte", 8, 4, channels))
            {
                Assert.Equal(pointers, image.GetImagePointers(out var type, out int w, out int h).Length);
                Assert.Equal((format, "byte", 8, 4), (image.PixelFormat, type, w, h));
            }
        }

        [Fact]
        public void Image_RejectsTwoChannels_ResizesCopiesAndKeepsItsTime()
        {
            // Two channels are refused.
            Assert.Throws<ArgumentException>(() => Factory.CreateImage("byte", 8, 4, 2));

            // A millisecond of slack before creation keeps the range check from failing on clock
            // granularity.
            var before = DateTime.Now.AddMilliseconds(-1);
            using (var image = Factory.CreateImage("byte", 640, 480, 1))
            {
                Assert.InRange(image.TimeStamp, before, DateTime.Now);
                // TimeStamp is fixed at creation, and setting it throws NotSupportedException.
                Assert.Throws<NotSupportedException>(() => image.TimeStamp = DateTime.Now);
                // The same size returns the same object, while a new size gives a separate 320×240
                // image.
                Assert.Same(image, image.Resize(640, 480, InterpolationMode.Bilinear));
                using (var half = image.Resize(320, 240, InterpolationMode.Bilinear))
                {
                    half.GetImagePointers(out _, out int w, out int h);
                    Assert.Equal((320, 240), (w, h));
                }
            }

            // A unique temp PNG, deleted in the finally below.
            var file = Path.Combine(Path.GetTempPath(), "q007-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(4, 2, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                // Only pixel (1, 0) is set, to 1, 9, 17, so index 1 of planes 0, 1 and 2 must hold
                // those values.
                bmp.SetPixel(1, 0, Color.FromArgb(1, 9, 17));
                bmp.Save(file, ImageFormat.Png);
            }
            try
            {
                using (var source = Factory.CreateImage(file))
                using (var target = Factory.CreateImage("byte", 4, 2, 3))
                {
                    Assert.Equal(new byte[] { 1, 9, 17 }, new[] { Plane(source, 0)[1], Plane(source, 1)[1], Plane(source, 2)[1] });
                    // CopyTo fills the prebuilt 4×2 three-channel target, and every plane must
                    // match.
                    source.CopyTo(target);
                    for (int c = 0; c < 3; c++)
                        Assert.Equal(Plane(source, c), Plane(target, c));
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ProgramLifecycle_ValidatesStartsAndStopsTheDebugServer()
        {
            int port;
            // A listener on port 0 gets a free port from the system, which is released again for
            // the debug server to take.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var settings = root.Settings();
            settings.DebugSettings = new DebugSettings { Enabled = true, Port = port, Password = "pw" };
            var cb = new Callback();
            using (var program = (MVisionProgram)Factory.CreateProgram())
            {
                program.Plugin = plugin;
                // Validate loads the program into DevProgram and reports no errors through the
                // callback before Start runs.
                Assert.True(program.Validate(new ProgramSettings(settings), cb));
                Assert.NotNull(program.DevProgram);
                Assert.DoesNotContain(cb.Reports, r => r.Item1 == WCFValidationMessageType.Error);
                Assert.True(program.Start(cb, DateTime.UtcNow.Ticks));
                // A successful connect shows the debug server is listening on the chosen port.
                using (var client = new TcpClient())
                    client.Connect(IPAddress.Loopback, port);
                program.Stop(true);
                // After Stop, connecting must fail with SocketException, so the listener is
                // closed.
                Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, port));
            }

            // The same settings with a missing program make Validate return false and report the
            // invalid-path resource text as an error.
            settings.HDevProgramPath = Path.Combine(root.Dir, "missing.hdev");
            using (var program = (MVisionProgram)Factory.CreateProgram())
            {
                program.Plugin = plugin;
                Assert.False(program.Validate(new ProgramSettings(settings), cb));
                Assert.Contains(cb.Reports, r => r.Item1 == WCFValidationMessageType.Error && r.Item2.StartsWith(GetResource("ErrorInvalidHDevProgPath")));
            }
        }
    }
}
