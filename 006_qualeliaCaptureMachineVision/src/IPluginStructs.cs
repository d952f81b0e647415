/*
 * Declares the contracts that machine-vision plugins and their host share: images that expose
 * planar pixel buffers and can be resized, copied and cloned, reference-counted iconic objects,
 * development programs and procedures described by indexed input and output parameters, and the
 * message type plugins use to report results. QualeliaVisionImage implements the image contract by
 * adding a manual reference count to IDisposable.
 */
using System;
using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Utility;

namespace qualelia.Capture.MachineVision
{
    public interface IMVImage : IMVIconicObject
    {
        DateTime TimeStamp { get; set; }
        PixelFormat PixelFormat { get; }

        bool IsInitialized();
        IntPtr[] GetImagePointers(out string type, out int width, out int height);
        IMVImage Resize(int newWidth, int newHeight, InterpolationMode interpolation);
        void CopyTo(IMVImage targetImage);
        IMVImage Clone();
    }

    public interface IMVDevProgram : IDisposable
    {
        object GetObject();
        bool IsInitialized();
        string[] GetProcedureNames();
    }
    public interface IMVDevProcedure : IDisposable
    {
        int GetInputIconicParamCount();
        int GetInputControlParamCount();
        string GetInputIconicParamName(int index);
        string GetInputControlParamName(int index);
        string GetInputIconicParamInfo(int index, string slot);
        string GetInputControlParamInfo(int index, string slot);
        int GetOutputIconicParamCount();
        int GetOutputControlParamCount();
        string GetOutputIconicParamName(int index);
        string GetOutputControlParamName(int index);
        string GetOutputIconicParamInfo(int index, string slot);
        string GetOutputControlParamInfo(int index, string slot);
        IMVProcedureCall CreateCall();
        string GetInfo(string slot);
    }

    public interface IMVIconicObject : IDisposable
    {
        object GetObject();
        /// <summary>
        /// In QualeliaVisionImage, AddRef increments the count atomically and Release disposes the
        /// object once the count drops to zero or below, so every AddRef needs a matching Release.
        /// </summary>
        int AddRef();
        void Release();
    }

    public interface IErrorReporter
    {
        void SetError();
    }
}

namespace qualelia.Capture.MachineVision.PluginLib
{
    public class PluginMessage
    {
        public QualeliaMessageType MessageType;
        public string Text;
    }
}
