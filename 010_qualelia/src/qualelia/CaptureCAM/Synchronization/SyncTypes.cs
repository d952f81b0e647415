/*
 * Declares the contract for objects that receive synchronization notifications, along with the
 * enums those notifications and synchronized commands use. Several enum members are aliases that
 * share a number.
 */
namespace qualelia.CaptureCAM.Synchronization
{
    internal interface ISyncMonitor
    {
        void Notify(object sender, SyncMonitorNotifyArgs e);
    }

    internal enum NotifyAction
    {
        None = 0,
        /// <summary>
        /// An alias takes the value of the member above it, so NOT_USED equals None and Update
        /// equals MasterChanged, and ToString may return either name.
        /// </summary>
        NOT_USED = None,
        MasterChanged = 1,
        Update = MasterChanged,
        Synchronize = 2,
        Released = 3,
        MasterLost = 4
    }

    /// <summary>One value per command; SyncGroup, CCPlayerWrapper and CCPlayer each read it under their own names.</summary>
    internal enum SynchronizedCommands
    {
        Seek = 0, SEEK = Seek, SyncSeek = Seek,
        GotoTimeCode = 1, SET_GOTO_TIME_CODE = GotoTimeCode, SyncGotoTimeCode = GotoTimeCode,
        ReplaySpeed = 2, SET_REPLAY_SPEED = ReplaySpeed, SyncSetReplaySpeed = ReplaySpeed,
        Command = 3, SET_COMMAND = Command, SyncSetCommand = Command,
        KeyFramesOnly = 4, SET_KEY_FRAMES_ONLY = KeyFramesOnly, SyncSetKeyFramesOnly = KeyFramesOnly
    }
}
