using qualelia.CaptureCAM.Filters.Encoder;
using System;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// Additional status information during export
    /// </summary>
    public class ExportStatus
    {
        /// <summary>
        /// Current export timestamp
        /// </summary>
        public long CurrentTimestamp;

        /// <summary>
        /// Encoder status
        /// </summary>
        public EncoderStatus EncoderStatus;
    }

    /// <summary>
    /// Data passed in the login events.
    ///<para/>password login event (CCPlayer.ServerLoginRequired) contains server address and user name
    ///<para/>video format change event (CCPlayer.VideoFormatChanged) contains nothing
    ///<para/>protection login event (CCPlayer.ProtectionLoginRequired) contains nothing
    /// </summary>
    public class CCLoginEventArgs : EventArgs
    {
        /// <summary>
        /// The password login event fills Server and user data; the format change and protection
        /// login events pass neither.
        /// </summary>
        public string Server;
        public LoginData LoginData;

        // kept for backwards compatibility with direct GUI
        public string UserName;
        public string Password;
        public bool SavePassword;

        public CCLoginEventArgs(string server, LoginData logindata)
        {
            Server = server;
            LoginData = logindata;
            if (logindata != null)
            {
                UserName = logindata.UserName;
                Password = logindata.Pwd;
                SavePassword = logindata.SavePwd;
            }
        }

        /// <summary>
        /// Builds the event without a LoginData object, so LoginData stays null and only the flat
        /// fields are set.
        /// </summary>
        public CCLoginEventArgs(string server, string user, string pass, bool bSavePassword)
        {
            Server = server;
            UserName = user;
            Password = pass;
            SavePassword = bSavePassword;
        }
    }

    /// <summary>
    /// Data passed in the CCPlayer.StatusChanged event.
    /// </summary>
    public class CCStatusChangedEventArgs : EventArgs
    {
        public CCPlayerStatus Status;

        public CCStatusChangedEventArgs(CCPlayerStatus status)
        {
            Status = status;
        }
    }

    /// <summary>
    /// Data passed in the CCPlayer.CommandChanged and CCPlayer.CommandFinished events.
    /// </summary>
    public class CCCommandChangedEventArgs : EventArgs
    {
        public CCPlayerCommand Command;

        public CCCommandChangedEventArgs(CCPlayerCommand command)
        {
            Command = command;
        }
    }
}
