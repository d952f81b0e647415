/*
 * Holds player start-up settings: an ActiveX flag plus three log file path and name strings.
 */
using System.Windows.Forms;

namespace qualelia.CaptureCAM
{
    public class CCPlayerInitializationSettings
    {
        public bool IsActiveX;
        public string LogFilePath;
        public string LogFileName;
        public string LogLayoutFileName;
    }
}
