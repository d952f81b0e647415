using System;

namespace qualelia.CaptureCAM.Synchronization
{
    /// <summary>
    /// Arguments class for the Notify method of ISyncMonitor
    /// This class defines an action and extra data that is meaningful in combination with the action.
    /// </summary>
    class SyncMonitorNotifyArgs
    {
        /// <value>
        /// The action to do
        /// </value>
        NotifyAction action;

        /// <summary>
        /// The Action for action and the Extra value for extra
        /// </summary>
        public NotifyAction Action
        {
            get { return this.action; }
            set { this.action = value; }
        }

        object extra;

        public object Extra
        {
            get { return this.extra; }
            set { this.extra = value; }
        }

        /// <summary>
        /// Constructor of NotifyArgs object
        /// </summary>
        /// <param name="action">Initialize the action member value</param>
        public SyncMonitorNotifyArgs(NotifyAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// Defaul Empty constructor, gives no and NOT_USED values
        /// </summary>
        public SyncMonitorNotifyArgs()
        {
            this.action = NotifyAction.NOT_USED;
        }
    }
}
