/*
 * Loads a plug-in assembly from the program's folder, creates its first concrete IUserPlugin type
 * and runs one named procedure on one image. The settings are built as an XML document holding the
 * script and environment paths and loaded through CreateSettings and FromXmlString. Any Error from
 * ValidatePluginSettings stops the run before a procedure is fetched. The image goes through
 * ImageHelper into the procedure's first input slot, MethodToExecute runs, and the first output
 * slot is converted back and saved as PNG. The procedure's info text and control outputs are
 * printed afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using qualelia.Capture.MachineVision;
using qualelia.Capture.MachineVision.PluginLib;

namespace example
{
    /// <summary>011: &lt;pythonHome&gt; &lt;script.py&gt; &lt;procedure&gt; &lt;in.png&gt; &lt;out.png&gt; — the host's part: loads
    /// PythonPlugin.dll by reflection, validates its script and runs one procedure on the image.</summary>
    internal static class Part011
    {
        public static int Run(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: example.exe 011 <pythonHome> <script.py> <procedure> <in.png> <out.png>");
                return 2;
            }
            var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PythonPlugin.dll"));
            // First throws InvalidOperationException if the assembly has no concrete IUserPlugin
            // type; if it has several, the one GetTypes lists first is used.
            var pluginType = assembly.GetTypes().First(t => typeof(IUserPlugin).IsAssignableFrom(t) && !t.IsAbstract);
            using (var plugin = (IUserPlugin)Activator.CreateInstance(pluginType))
            {
                Console.WriteLine($"plug-in {plugin.Name}: {plugin.DisplayName} ({plugin.Description})");
                // Both paths are made absolute, so the settings do not depend on the current
                // directory.
                var settings = plugin.CreateSettings().FromXmlString(new XElement("Document",
                    new XElement("ScriptFilePath", Path.GetFullPath(args[1])),
                    new XElement("PythonEnvironmentPath", Path.GetFullPath(args[0]))).ToString(), false, false);
                var messages = plugin.ValidatePluginSettings(settings).ToList();
                foreach (var message in messages)
                    Console.WriteLine($"ValidatePluginSettings {message.MessageType}: {message.Text}");
                // Warnings are only printed; an Error ends the run with 1.
                if (messages.Any(m => m.MessageType == QualeliaMessageType.Error))
                    return 1;
                Console.WriteLine("procedures: " + string.Join(", ", plugin.GetAllProcedureNames()));

                var procedure = plugin.GetProcedure(args[2]);
                if (procedure == null)
                {
                    Console.WriteLine($"{args[2]}: no such procedure");
                    return 1;
                }
                // ConvertToQualeliaBitmap takes 24-bpp RGB and 8-bpp indexed bitmaps only.
                using (var input = Image.FromFile(args[3]))
                using (var rgb = new Bitmap(input.Width, input.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    using (var g = Graphics.FromImage(rgb))
                        g.DrawImage(input, 0, 0, input.Width, input.Height);
                    procedure.InputsIconic[0] = ImageHelper.ConvertToQualeliaBitmap(rgb);
                }
                procedure.MethodToExecute();
                using (var output = ImageHelper.ConvertToSystemBitmap(procedure.OutputsIconic[0]))
                    output.Save(args[4], ImageFormat.Png);
                Console.WriteLine($"{args[2]}: {procedure.InfoText} -> {args[4]}");
                foreach (var control in procedure.OutputsControl)
                    Console.WriteLine($"OutputsControl[{control.Key}] = {control.Value} ({control.Value?.GetType().Name})");
            }
            return 0;
        }
    }
}
