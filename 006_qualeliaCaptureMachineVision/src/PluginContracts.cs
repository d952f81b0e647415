/*
 * Declares the contracts between the host and its machine-vision plug-ins; these interfaces carry
 * no behaviour of their own. A type factory builds a program from settings, then procedures from
 * that program by name, and can also create images. Each procedure call takes its inputs by index,
 * runs Execute and then hands back its outputs. User and internal plug-ins both expose names,
 * settings handling and requirement checks, and they report problems as sequences of
 * PluginMessage.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using qualelia.Capture.MachineVision.PluginLib;

namespace qualelia.Capture.MachineVision
{
    /// <summary>
    /// One call of a procedure; SetInputIconicParamObject takes over one reference of the object.
    /// </summary>
    public interface IMVProcedureCall : IDisposable
    {
        object GetObject();
        void SetInputIconicParamObject(int index, IMVIconicObject iconic);
        void SetInputCtrlParamTuple(int index, object value);
        void Execute();
        /// <summary>
        /// In the HALCON implementation, each call returns a new image wrapper with a reference
        /// count of one, and the caller owns it.
        /// </summary>
        IMVImage GetOutputIconicParamImage(int index);
        IMVIconicObject GetOutputIconicParamObject(int index);
        /// <summary>
        /// The HALCON implementation unwraps single values to int, long, double or string. It
        /// returns longer tuples and handles as the tuple itself.
        /// </summary>
        object GetOutputCtrlParamObject(int index);
    }

    /// <summary>
    /// A plug-in written by users on UserPluginV100/V110, as the host sees it.
    /// </summary>
    public interface IUserPlugin : IDisposable
    {
        string Name { get; }
        bool IsInitialized { get; }
        string Description { get; }
        string DisplayName { get; }
        IEnumerable<PluginMessage> Initialize(PluginSettings settings);
        IEnumerable<PluginMessage> ValidatePluginSettings(PluginSettings settings);
        PluginSettings CreateSettings();
        PluginSettingsCtrl CreatePluginSettingsControl(PluginSettings settings);
        IEnumerable<PluginMessage> CheckMinRequirements();
        ProcedureDescription GetProcedure(string name);
        IEnumerable<string> GetAllProcedureNames();
        Assembly OnAssemblyResolve(object sender, ResolveEventArgs args, PluginSettings settings);
        /// <summary>
        /// Each of these four AutoResetEvent signals releases one waiting thread per Set and then
        /// resets itself.
        /// </summary>
        AutoResetEvent InputsIconicChanged { get; }
        AutoResetEvent InputsControlChanged { get; }
        AutoResetEvent OutputsIconicRetrieved { get; }
        AutoResetEvent OutputsControlRetrieved { get; }
    }

    /// <summary>
    /// A plug-in that ships with the product (HALCON); its programs derive from MVisionProgram.
    /// </summary>
    public interface IInternalPlugin : IDisposable
    {
        IPluginTypeFactory TypeFactory { get; }
        string Name { get; }
        string DisplayName { get; }
        string Description { get; }
        bool IsBroken { get; set; }
        IEnumerable<PluginMessage> CheckMinRequirements(PluginSettings settings);
        IEnumerable<PluginMessage> ValidatePlugin(PluginSettings settings);
    }

    public interface IPluginTypeFactory
    {
        PixelFormat PixelFormat { get; }
        object CreateProgram();
        PluginSettings CreatePluginSettings();
        PluginSettingsCtrl CreatePluginSettingsCtrl(PluginSettings settings);
        IMVDevProgram CreateDevProgram(PluginSettings settings);
        /// <summary>
        /// The program should come from CreateDevProgram: the HALCON procedure wrapper casts the
        /// program's GetObject result to HDevProgram.
        /// </summary>
        IMVDevProcedure CreateProcedure(IMVDevProgram program, string procedureName);
        IMVImage CreateImage(string type, int width, int height, int numChannels);
        IMVImage CreateImage(string filePath);
    }
}
