/*
 * Declares two WCF service contracts and three enums for capture mode, command type and
 * support-file status. The first contract returns desktop data, screenshots, diagnostic replies
 * and password checks. The second streams a file by path.
 */
using System.IO;
using System.ServiceModel;

namespace qualelia.CaptureCAM.HMI
{
    [ServiceContract]
    public interface IHMICamWCFInfoService3
    {
        [OperationContract]
        DesktopInfo GetDesktopInfo();

        [OperationContract]
        byte[] GetScreenshot();

        [OperationContract]
        byte[] DoDiagCommand(HMIDiagCommand command);

        [OperationContract]
        bool IsPasswordValid(string encryptedPassword);

        [OperationContract]
        byte[] GetScreenshotWithPassword(string encryptedPassword);
    }

    [ServiceContract]
    public interface IHMICamWCFFileService
    {
        [OperationContract]
        Stream GetFile(string path);
    }

    public enum HMICaptureMode
    {
        GDIPlus = 0
    }

    public enum HMICommandType
    {
        CreateSupportFile = 0
    }

    /// <summary>
    /// Error is the zero value, so an unset status reads as Error.
    /// </summary>
    public enum HMISupportFileStatus
    {
        Error = 0,
        Pending = 1,
        Success = 2
    }
}
