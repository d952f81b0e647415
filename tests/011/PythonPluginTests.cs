/*
 * Tests the Python plugin against one embedded interpreter, which the shared PythonHome fixture
 * starts once for the whole class along with a temporary script folder. Most tests write a script
 * into that folder and load it the way the host does. They then fill procedure slots and call
 * MethodToExecute to check how images and control values cross between .NET and numpy. The
 * RunScript procedure executes whatever Python text is put in its control input 0, so many tests
 * differ only in that string. Plugins created by Load are disposed after each test, because xUnit
 * builds a fresh test class instance per test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Python.Runtime;
using qualelia.Capture.MachineVision;
using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Capture.MachineVision.Plugins.Python;
using Xunit;
using Formats = qualelia.Capture.MachineVision.PluginLib.QualeliaVisionImage.Formats;

namespace qualelia.Tests.Python011
{
    /// <summary>
    /// A temp folder for the test scripts. Python starts once per process: the first start, made
    /// here with Debian's home /usr, puts this folder on sys.path.
    /// </summary>
    public sealed class PythonHome : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this uniquely named folder
        /// already exists when Initialize puts it on sys.path.
        /// </summary>
        public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "q011-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Receives whatever the first engine start reports; the engine test expects it to stay
        /// empty.
        /// </summary>
        public readonly List<PluginMessage> StartMessages = new List<PluginMessage>();

        /// <summary>
        /// start.py is never written; the start succeeds without it, as the empty StartMessages
        /// check shows.
        /// </summary>
        public PythonHome() => PythonEngineInitializer.Initialize(Settings("start.py"), StartMessages);

        /// <summary>
        /// Builds settings for a script file name inside Dir; home defaults to /usr, and forcedGc
        /// becomes IsForcedGcEnabled.
        /// </summary>
        public PythonPluginSettings Settings(string file, bool forcedGc = false, string home = "/usr") => new PythonPluginSettings
            { ScriptFilePath = Path.Combine(Dir, file), PythonEnvironmentPath = home, IsForcedGcEnabled = forcedGc };

        /// <summary>
        /// Runs once after all tests of the class and removes every generated script recursively.
        /// </summary>
        public void Dispose() => Directory.Delete(Dir, true);
    }

    /// <summary>
    /// IClassFixture shares one PythonHome, and with it one started engine, across all tests in
    /// this class.
    /// </summary>
    public class PythonPluginTests : IClassFixture<PythonHome>, IDisposable
    {
        // The test script.
        private const string Invert = @"QualeliaVisionInterfaceVersion = ""1.0""
ProcedureDescriptions = [{""Procedure"": (""Invert"", ""invert"", ""inverts the image""),
    ""InputsIconic"": [(0, ""In"", """")], ""OutputsIconic"": [(0, ""Out"", """")], ""OutputsControl"": [(0, ""Mean"", """")]}]
def invert():
    w, h, c, a = InputsIconic[""Invert""][0]
    OutputsIconic[""Invert""][0] = (w, h, c, 255 - a)
    OutputsControl[""Invert""][0] = float(a.mean())
";

        // One procedure that runs the Python code of control input 0, with the image tuple of iconic
        // input 0 as w, h, c, a and control input 1 as v; gcLog records each collection's thread.
        private const string RunScript = @"import gc, threading, numpy
QualeliaVisionInterfaceVersion = ""1.1""
ProcedureDescriptions = [{""Procedure"": (""Run"", ""run"", ""runs the code of input 0""),
    ""InputsIconic"": [(0, ""In"", """")], ""InputsControl"": [(0, ""Code"", """"), (1, ""Value"", """")],
    ""OutputsIconic"": [(0, ""Out"", """")], ""OutputsControl"": [(0, ""Result"", """")]}]
gcLog = []
gc.callbacks.append(lambda phase, info: gcLog.append((phase, info[""generation""], threading.get_ident())))
def run():
    w, h, c, a = InputsIconic[""Run""][0]
    v = InputsControl[""Run""][1]
    exec(InputsControl[""Run""][0])
";

        /// <summary>
        /// Reads the plugin assembly's own resource strings, so expected messages match the exact
        /// text the plugin reports.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager(
            "qualelia.Capture.MachineVision.Plugins.Python.Properties.Resources", typeof(PythonPlugin).Assembly);

        private readonly PythonHome home;
        /// <summary>
        /// Every plugin made by Load goes here so that Dispose can release it, even when an
        /// assertion fails midway.
        /// </summary>
        private readonly List<IUserPlugin> plugins = new List<IUserPlugin>();

        public PythonPluginTests(PythonHome home) => this.home = home;

        public void Dispose() => plugins.ForEach(p => p.Dispose());

        /// <summary>
        /// Looks up a resource format string and fills it, e.g. Text("ErrorInvalidScriptPath",
        /// path) puts the path into that message.
        /// </summary>
        private static string Text(string key, params object[] args) => string.Format(Texts.GetString(key), args);

        /// <summary>
        /// A 4×2 image whose bytes count up from 0: 8 bytes (0..7) for gray and 24 bytes (0..23)
        /// for RGB. The tests derive their expected means and pixels from this.
        /// </summary>
        private static QualeliaVisionImage Image(bool rgb) => new QualeliaVisionImage(4, 2, rgb ? Formats.Rgb24Bpp : Formats.Grayscale8Bpp,
            Enumerable.Range(0, rgb ? 24 : 8).Select(i => (byte)i).ToArray());

        // As the host does: settings, ValidatePluginSettings (which initializes), then procedures.
        private IUserPlugin Load(string script, bool forcedGc = false)
        {
            // A fresh file name per load keeps scripts from overwriting each other in the shared
            // folder.
            var settings = home.Settings($"s{Guid.NewGuid():N}.py", forcedGc);
            File.WriteAllText(settings.ScriptFilePath, script);
            IUserPlugin plugin = new PythonPlugin();
            plugins.Add(plugin);
            // Any returned message fails the test here, so a script that does not load stops the
            // test before its procedures are used.
            Assert.Empty(plugin.ValidatePluginSettings(settings));
            return plugin;
        }

        /// <summary>
        /// Loads RunScript and returns its only procedure, "Run".
        /// </summary>
        private ProcedureDescription Runner(bool forcedGc = false) => Load(RunScript, forcedGc).GetProcedure("Run");

        /// <summary>
        /// Value and image are written only when non-null, so omitted slots keep what they held,
        /// such as the sample image set when the script was loaded.
        /// </summary>
        private static void Call(ProcedureDescription run, string code, object value = null, QualeliaVisionImage image = null)
        {
            run.InputsControl[0] = code;
            if (value != null)
                run.InputsControl[1] = value;
            if (image != null)
                run.InputsIconic[0] = image;
            run.MethodToExecute();
        }

        [Fact]
        public void Settings_RoundTripThroughXml()
        {
            IUserPlugin plugin = new PythonPlugin();
            var settings = (PythonPluginSettings)plugin.CreateSettings();
            Assert.Equal("", settings.PythonEnvironmentPath); // looked for in "Path", which Linux lacks
            settings.ScriptFilePath = "a.py";
            settings.PythonEnvironmentPath = "/usr";
            settings.IsForcedGcEnabled = true;
            var xml = settings.ToXmlString();
            // Elements come out in declaration order, and the boolean is stored as "1".
            Assert.Equal(new[] { "ScriptFilePath=a.py", "PythonEnvironmentPath=/usr", "IsForcedGcEnabled=1" },
                XDocument.Parse(xml).Root.Elements().Select(e => e.Name + "=" + e.Value));

            var back = (PythonPluginSettings)plugin.CreateSettings().FromXmlString(xml, false, false);
            Assert.Equal(("a.py", "/usr", true), (back.ScriptFilePath, back.PythonEnvironmentPath, back.IsForcedGcEnabled));
            // Equal checksums show that the round trip restored every field that feeds the
            // checksum.
            Assert.Equal(settings.GetChecksum(), back.GetChecksum());
        }

        /// <summary>
        /// Only the text "1" turns forced collection on; "2" and "yes" both read as false.
        /// </summary>
        [Theory]
        [InlineData("1", true)]
        [InlineData("2", false)]
        [InlineData("yes", false)]
        public void Settings_ForcedGcIsOnOnlyForOne(string value, bool on) =>
            Assert.Equal(on, ((PythonPluginSettings)new PythonPluginSettings().FromXmlString(
                $"<Document><IsForcedGcEnabled>{value}</IsForcedGcEnabled></Document>", false, false)).IsForcedGcEnabled);

        [Fact]
        public void Settings_MissingScriptAndHome_GiveOneErrorEach()
        {
            // Neither the script file nor the "nohome" folder exists, so each is expected to give
            // one error.
            var settings = home.Settings($"v{Guid.NewGuid():N}.py", home: Path.Combine(home.Dir, "nohome"));
            // Non-error messages become null, so an extra warning would also break the match; the
            // script error comes before the home error.
            Assert.Equal(new[] { Text("ErrorInvalidScriptPath", settings.ScriptFilePath), Text("ErrorPythonHomeInvalid", settings.PythonEnvironmentPath) },
                settings.ValidateSettings().Select(m => m.MessageType == QualeliaMessageType.Error ? m.Text : null));
            // An empty file is enough, so this check looks at the file's existence, not at its
            // content.
            File.WriteAllText(settings.ScriptFilePath, "");
            settings.PythonEnvironmentPath = "/usr";
            Assert.Empty(settings.ValidateSettings());
        }

        [Fact]
        public void UserPluginBase_ThroughIUserPlugin()
        {
            using (IUserPlugin plugin = new PythonPlugin())
            {
                Assert.Equal("Python", plugin.Name);
                var settings = Assert.IsType<PythonPluginSettings>(plugin.CreateSettings());
                Assert.Null(plugin.CreatePluginSettingsControl(settings));
                Assert.Null(plugin.GetProcedure("x"));
                // An unknown assembly name resolves to null rather than throwing.
                Assert.Null(plugin.OnAssemblyResolve(null, new ResolveEventArgs("x"), settings));
            }
        }

        [Fact]
        public void Engine_StartsOnceWithHomeUsr_WithScriptFolderAndNumpy()
        {
            Assert.Empty(home.StartMessages);
            Assert.True(PythonEngine.IsInitialized);
            using (Py.GIL())
            {
                var sys = Py.Import("sys");
                var version = sys.GetAttr("version_info");
                // The interpreter found under /usr must be Python 3.11.
                Assert.Equal((3, 11), (version[0].As<int>(), version[1].As<int>()));
                // The fixture folder on sys.path lets scripts in it be found.
                Assert.Contains(home.Dir, new PyList(sys.GetAttr("path")).Select(p => p.As<string>()));
                Assert.Equal("numpy", Py.Import("numpy").GetAttr("__name__").As<string>());
            }
            var messages = new List<PluginMessage>();
            // With the engine already running, a second start with a bogus home neither fails nor
            // reports anything.
            PythonEngineInitializer.Initialize(home.Settings("x.py", home: "/nonexistent"), messages);
            Assert.Empty(messages);
        }

        // pythonnet keeps its state per AppDomain: in a fresh domain Python has not started yet, and
        // a failed start never reaches the interpreter, so the test process goes on.
        [Fact]
        public void Engine_HomeWithoutLibPython_GivesErrors()
        {
            // The new domain shares the test's base directory so that the test and plugin
            // assemblies resolve in it.
            var domain = AppDomain.CreateDomain("py011", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // DoCallBack takes a static delegate without arguments, so the script path and an
                // empty home folder lacking the Python library are passed through domain data.
                domain.SetData("paths", new[] { Path.Combine(home.Dir, "x.py"), Directory.CreateDirectory(Path.Combine(home.Dir, "emptyhome")).FullName });
                domain.DoCallBack(StartInDomain);
                var failed = "Error " + Text("ErrorPythonEngineCouldNotBeInitialized");
                // Three messages are expected in order: the engine-failure text twice, then the
                // plugin's initialization error wrapping the not-initialized text.
                Assert.Equal(new[] { failed, failed, "Error " + Text("ErrorDuringInitialization", Text("ErrorPythonNotInitialized")) },
                    (string[])domain.GetData("messages"));
            }
            finally
            {
                // Unloading in finally drops the domain's pythonnet state even when the assertions
                // fail.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs inside the new domain: it tries the engine start and then the plugin's own
        /// Initialize on the same settings, gathering all messages in one list.
        /// </summary>
        private static void StartInDomain()
        {
            var paths = (string[])AppDomain.CurrentDomain.GetData("paths");
            var settings = new PythonPluginSettings { ScriptFilePath = paths[0], PythonEnvironmentPath = paths[1] };
            var messages = new List<PluginMessage>();
            PythonEngineInitializer.Initialize(settings, messages);
            using (var plugin = new PythonPlugin())
                messages.AddRange(plugin.Initialize(settings));
            // The messages are flattened to "MessageType Text" strings, so the outer domain
            // compares plain text.
            AppDomain.CurrentDomain.SetData("messages", messages.Select(m => m.MessageType + " " + m.Text).ToArray());
        }

        [Fact]
        public void InvertScript_LoadsWithSampleSlots()
        {
            var plugin = Load(Invert);
            Assert.Equal(new[] { "Invert" }, plugin.GetAllProcedureNames());
            var invert = plugin.GetProcedure("Invert");
            // The counts follow the script's ProcedureDescriptions: one iconic input, no control
            // input, one iconic output and one control output.
            Assert.Equal((1, 0, 1, 1), (invert.InputsIconicDescription.Count, invert.InputsControlDescription.Count,
                invert.OutputsIconicDescription.Count, invert.OutputsControlDescription.Count));
            // Loading fills the iconic input with a 128×128 sample image, and the control output
            // starts at 0.
            var sample = Assert.IsType<QualeliaVisionImage2>(invert.InputsIconic[0]);
            Assert.Equal((128, 128), (sample.Width, sample.Height));
            Assert.Equal(0, invert.OutputsControl[0]);

            // An empty slot leaves the script its 128×128 gray sample, which comes back inverted.
            invert.InputsIconic[0] = null;
            invert.MethodToExecute();
            var output = invert.OutputsIconic[0];
            Assert.Equal((128, 128, 1), (output.Width, output.Height, output.NumChannels));
            // Every byte being 255 means every sample byte was 0, since the script computes 255 -
            // a.
            Assert.True(output.GetImageData().All(b => b == 255));
        }

        // The third case validates the bad script on a plugin already running a good one.
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void BadScript_GivesOneError(bool exists, bool running)
        {
            var settings = home.Settings($"b{Guid.NewGuid():N}.py");
            if (exists)
                File.WriteAllText(settings.ScriptFilePath, Invert.Replace("QualeliaVisionInterfaceVersion = \"1.0\"", ""));
            // In the running case, Invert is loaded first and the bad settings are then validated
            // on that same plugin.
            using (IUserPlugin plugin = running ? Load(Invert) : new PythonPlugin())
            {
                var message = Assert.Single(plugin.ValidatePluginSettings(settings));
                Assert.Equal(QualeliaMessageType.Error, message.MessageType);
                // A present script reports the missing attribute with its file name only; a
                // missing file reports the whole path inside the initialization error.
                Assert.Equal(exists ? Text("ErrorScriptMissingAttribute", Path.GetFileName(settings.ScriptFilePath), "QualeliaVisionInterfaceVersion")
                    : Text("ErrorDuringInitialization", settings.ScriptFilePath), message.Text);
            }
        }

        // The second case's script defines only the output alias OutputIconics.
        [Theory]
        [InlineData(false, "OutputsIconic")]
        [InlineData(true, "OutputIconics")]
        public void Invert_GivesTheNegativeAndTheMean(bool rgb, string outputs)
        {
            // For the alias case, writes go to OutputIconics[...] instead, and a module-level
            // "OutputIconics = {}" is appended after the function definition.
            var script = outputs == "OutputsIconic" ? Invert : Invert.Replace("OutputsIconic[", outputs + "[") + outputs + " = {}\n";
            var invert = Load(script).GetProcedure("Invert");
            var input = Image(rgb);
            invert.InputsIconic[0] = input;
            invert.MethodToExecute();

            var output = invert.OutputsIconic[0];
            // Each output byte is 255 minus the input byte, e.g. 0 becomes 255 and 7 becomes 248.
            Assert.Equal(input.GetImageData().Select(b => (byte)(255 - b)), output.GetImageData());
            // The mean of 0..7 is 3.5 and of 0..23 is 11.5; numpy's float arrives as a .NET
            // double.
            Assert.Equal(rgb ? 11.5 : 3.5, Assert.IsType<double>(invert.OutputsControl[0]));
            // The output image is taken from ImagePool until Release returns it.
            Assert.True(ImagePool.Instance.CheckIsImageTaken(output));
            output.Release();
            Assert.False(ImagePool.Instance.CheckIsImageTaken(output));
        }

        [Theory]
        [InlineData(5, "int 5")]
        [InlineData(true, "bool True")]
        [InlineData(2.5, "float 2.5")]
        [InlineData("s", "str s")]
        [InlineData(new[] { 1970, 1, 1, 0, 0, 1, 0 }, null)]
        public void ControlInputs_ReachPythonTyped(object value, string seen)
        {
            var run = Runner();
            // Python reports the type name and value it received, e.g. "int 5" for a .NET int.
            Call(run, "OutputsControl['Run'][0] = type(v).__name__ + ' ' + str(v)", value);
            // int[7] is a local time, passed as ticks since 1970 UTC: 10,000,000 with TZ=UTC.
            Assert.Equal(seen ?? "int " + (10000000 - TimeZoneInfo.Local.GetUtcOffset(new DateTime(1970, 1, 1, 0, 0, 1)).Ticks), run.OutputsControl[0]);
        }

        /// <summary>
        /// A Python int comes back as a long and a bool as a bool, while a numpy.float64 is not
        /// converted and leaves the slot unchanged.
        /// </summary>
        [Theory]
        [InlineData("7", 7L)]
        [InlineData("True", true)]
        [InlineData("numpy.float64(1.5)", "keep")]
        public void ControlOutputs_KeepTheSlotForOtherTypes(string python, object expected)
        {
            var run = Runner();
            // This sentinel shows whether the call replaced the slot.
            run.OutputsControl[0] = "keep";
            Call(run, "OutputsControl['Run'][0] = " + python);
            Assert.Equal(expected, run.OutputsControl[0]);
        }

        // The second call reports the generation-0 collections made since the first (automatic collections
        // are off meanwhile, so only the forced one counts; the caller's Wait may run it on its own thread).
        [Theory]
        [InlineData(true, "[0]")]
        [InlineData(false, "[]")]
        public void ForcedGc_CollectsGenerationZero_BeforeTheNextCall(bool forcedGc, string collections)
        {
            var run = Runner(forcedGc);
            // The first call turns off automatic collection and empties the log, so only a
            // collection forced between the calls can appear.
            Call(run, "gc.disable(); gcLog.clear()");
            // This collects the generation of each finished ('stop') collection, then turns
            // collection back on for later tests in the same interpreter.
            Call(run, "OutputsControl['Run'][0] = str([g for p, g, t in gcLog if p == 'stop']); gc.enable()");
            Assert.Equal(collections, run.OutputsControl[0]);
        }

        [Theory]
        [InlineData(true, "(2, 4, 3) uint8 [6, 14, 22]")]
        [InlineData(false, "(2, 4) uint8 6")]
        public void Images_AreUint8ArraysOfShapeHW_AndComeBackUnchanged(bool rgb, string seen)
        {
            var run = Runner();
            var input = Image(rgb);
            // a[1, 2] is row 1, column 2. For gray that is byte 1*4+2 = 6; for RGB it is that
            // pixel in each 8-byte channel plane, 6, 14 and 22, so channels are stored as planes
            // one after another.
            Call(run, "OutputsIconic['Run'][0] = (w, h, c, a); OutputsControl['Run'][0] = '%s %s %s' % (a.shape, a.dtype, a[1, 2].tolist())", image: input);
            Assert.Equal(seen, run.OutputsControl[0]);
            Assert.Equal(input.ImageFormat, run.OutputsIconic[0].ImageFormat);
            // Returning the unchanged tuple restores the same format and the same planar bytes.
            Assert.Equal(input.GetImageData(), run.OutputsIconic[0].GetImageData());
        }

        [Fact]
        public void MirroredView_ComesBackMirrored()
        {
            var run = Runner();
            // a[:, ::-1] reverses each row: row 0 (0,1,2,3) becomes 3,2,1,0 and row 1 becomes
            // 7,6,5,4, so a negative-stride view is copied in view order.
            Call(run, "OutputsIconic['Run'][0] = (w, h, c, a[:, ::-1])", image: Image(false));
            Assert.Equal(new byte[] { 3, 2, 1, 0, 7, 6, 5, 4 }, run.OutputsIconic[0].GetImageData());
        }

        /// <summary>
        /// The three outputs fail, in order, on a wrong row count (1 of 2), a non-uint8 dtype, and
        /// a channel count (2) that does not match the RGB data.
        /// </summary>
        [Theory]
        [InlineData("(w, h, c, a[:1])")]
        [InlineData("(w, h, c, a.astype('float32'))")]
        [InlineData("(w, h, 2, a)")]
        public void BadImageOutputs_AreRefused(string output)
        {
            var run = Runner();
            // The refusal surfaces as an ArgumentException out of MethodToExecute.
            Assert.Throws<ArgumentException>(() => Call(run, "OutputsIconic['Run'][0] = " + output, image: Image(true)));
        }
    }
}
