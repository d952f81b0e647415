/*
 * Loads HalconPlugin.dll from the application's base folder by reflection and creates its first
 * concrete IInternalPlugin type. The plug-in settings are built from a small XML document, and the
 * validation messages are only printed. A program from the plug-in's factory is validated and
 * started, runs one procedure on the given image, and is then stopped. An error from the procedure
 * sets exit code 1 but still lets Stop run.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using qualelia.Capture;
using qualelia.Capture.MachineVision;
using qualelia.Capture.MachineVision.Config;
using qualelia.Capture.MachineVision.PluginLib;

namespace example
{
    /// <summary>007: &lt;halconRoot&gt; &lt;program.hdev&gt; &lt;procedure&gt; &lt;image.png&gt; — the host's part: loads
    /// HalconPlugin.dll by reflection, validates and starts its program and runs one procedure on the image.</summary>
    internal static class Part007
    {
        /// <summary>
        /// Prints each validation report and ignores entering and leaving a context.
        /// </summary>
        private class PrintingCallback : IWCFValidationCallback
        {
            public void Report(WCFValidationMessageType level, string message) => Console.WriteLine($"Report {level}: {message}");
            public void EnterContext(bool bShowAlways, string msg, int imageIndex) { }
            public void LeaveContext() { }
        }

        private static string Describe(IMVImage image)
        {
            // GetImagePointers returns one pointer per plane, so the array length is the channel
            // count.
            var planes = image.GetImagePointers(out var type, out int width, out int height).Length;
            return $"{width}x{height}, {planes} channel(s) of {type}";
        }

        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: example.exe 007 <halconRoot> <program.hdev> <procedure> <image.png>");
                return 2;
            }
            int rc = 0;
            var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HalconPlugin.dll"));
            // First throws InvalidOperationException when the assembly has no concrete plug-in
            // type.
            var pluginType = assembly.GetTypes().First(t => typeof(IInternalPlugin).IsAssignableFrom(t) && !t.IsAbstract);
            using (var plugin = (IInternalPlugin)Activator.CreateInstance(pluginType))
            {
                Console.WriteLine($"plug-in {plugin.Name}: {plugin.DisplayName} ({plugin.Description})");
                var factory = plugin.TypeFactory;
                // GetFullPath resolves relative arguments against the current folder before they
                // are written into the settings XML.
                var settings = factory.CreatePluginSettings().FromXmlString(new XElement("Document",
                    new XElement("HalconInstallPath", Path.GetFullPath(args[0])),
                    new XElement("HDevProgramPath", Path.GetFullPath(args[1]))).ToString(), false, false);
                // The validation messages are printed only and never stop the run.
                foreach (var message in plugin.ValidatePlugin(settings))
                    Console.WriteLine($"ValidatePlugin {message.MessageType}: {message.Text}");

                var cb = new PrintingCallback();
                using (var program = (MVisionProgram)factory.CreateProgram())
                {
                    program.Plugin = plugin;
                    // Start runs only after Validate succeeds; a failure returns 1 without Stop,
                    // while the using blocks still dispose the program and the plug-in.
                    if (!program.Validate(new ProgramSettings(settings), cb) || !program.Start(cb, DateTime.UtcNow.Ticks))
                        return 1;
                    Console.WriteLine("procedures: " + string.Join(", ", program.DevProgram.GetProcedureNames()));
                    try
                    {
                        RunProcedure(factory, program.DevProgram, args[2], args[3]);
                    }
                    catch (Exception ex) // the engine's errors, e.g. an unknown procedure or an unreadable image
                    {
                        Console.WriteLine($"{args[2]} failed: {ex.Message}");
                        rc = 1;
                    }
                    // Stop is reached both after a successful procedure and after a caught error.
                    program.Stop(true);
                }
            }
            return rc;
        }

        private static void RunProcedure(IPluginTypeFactory factory, IMVDevProgram devProgram, string name, string imagePath)
        {
            // The call is disposed before the procedure it was created from.
            using (var procedure = factory.CreateProcedure(devProgram, name))
            using (var call = procedure.CreateCall())
            {
                // Index 1 names the first iconic input and output parameters, the same indices
                // used for the image below.
                Console.WriteLine($"{name}: {procedure.GetInfo("short")} ({procedure.GetInputIconicParamName(1)} -> {procedure.GetOutputIconicParamName(1)})");
                var input = factory.CreateImage(imagePath);
                Console.WriteLine("input  " + Describe(input));
                call.SetInputIconicParamObject(1, input); // hands over the only reference
                call.Execute();
                // The output image is disposed right after it has been described.
                using (var output = call.GetOutputIconicParamImage(1))
                    Console.WriteLine("output " + Describe(output));
            }
        }
    }
}
