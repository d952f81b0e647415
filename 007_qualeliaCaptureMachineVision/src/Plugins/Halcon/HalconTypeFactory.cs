/*
 * Creates the HALCON-specific objects the machine-vision host works with: programs, settings and
 * their editor control, dev programs, procedures and images, with BGR as the pixel format. The
 * factory keeps no state, so Dispose has nothing to release.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using HalconDotNet;

using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Logging;

namespace qualelia.Capture.MachineVision.Plugins.Halcon
{
    public sealed class HalconTypeFactory : IPluginTypeFactory, IDisposable
    {
        public PixelFormat PixelFormat => PixelFormat.BGR;

        public object CreateProgram()
        {
            return new HalconProgram();
        }

        public PluginSettingsCtrl CreatePluginSettingsCtrl(PluginSettings settings)
        {
            return new HalconPluginSettingsCtrl(settings as HalconPluginSettings);
        }

        public IMVDevProgram CreateDevProgram(PluginSettings settings)
        {
            // A temporary engine receives the full external procedure path and is disposed when
            // the method returns. A bad path is logged and skipped. Null settings yield a dev
            // program with a null program path.
            var halconSettings = settings as HalconPluginSettings;
            using (var engine = new HDevEngine())
            {
                if (!string.IsNullOrWhiteSpace(halconSettings?.ExternalProcedurePath))
                {
                    try
                    {
                        var path = Path.GetFullPath(halconSettings.ExternalProcedurePath);
                        engine.SetProcedurePath(path);

                    }
                    catch (Exception e)
                    {
                        qualeliaLogger.DebugFormat("Error constructing full external procedure path: {0}", e.Message);
                    }
                }
                return new HalconDevProgram(halconSettings?.HDevProgramPath);
            }
        }

        public PluginSettings CreatePluginSettings()
        {
            return new HalconPluginSettings();
        }

        public IMVImage CreateImage(string type, int width, int height, int numChannels)
        {
            // One channel gives a single image. Three channels build three single-channel images
            // of the same type and size, join them with Compose3, and dispose the inputs once the
            // combined image is returned. Any other count, such as 2 or 4, throws
            // ArgumentException.
            switch (numChannels)
            {
                case 1: return new HalconImage(type, width, height);
                case 3:
                    // Creates an iconic object HalconImage
                    using (HalconImage imgChanR = new HalconImage(type, width, height))
                    using (HalconImage imgChanG = new HalconImage(type, width, height))
                    using (HalconImage imgChanB = new HalconImage(type, width, height))
                    {
                        return imgChanR.Compose3(imgChanG, imgChanB);
                    }
                default:
                    throw new ArgumentException(string.Format("Cannot instantiate image. Invalid number of channels: {0}", numChannels));
            }
        }

        public IMVImage CreateImage(string filePath)
        {
            return new HalconImage(filePath);
        }

        public IMVDevProcedure CreateProcedure(IMVDevProgram program, string procedureName)
        {
            return new HalconDevProcedure(program, procedureName);
        }

        public void Dispose()
        {
            // nothing to dispose
        }
    }
}
