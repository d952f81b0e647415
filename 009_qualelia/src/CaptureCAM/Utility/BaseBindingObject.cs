/*
 * Base for data-bound objects whose PropertyChanged event, supplied through the CommunityToolkit
 * INotifyPropertyChanged attribute, can be raised from any thread. When a Control is given,
 * notifications from other threads are marshalled onto that control's UI thread before handlers
 * run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel.__Internals;

namespace qualelia.CaptureCAM.Utility
{
    [DataContract]
    [INotifyPropertyChanged]
    public abstract partial class BaseBindingObject
    {
        /// <summary>
        /// This is null when the parameterless constructor is used, and then handlers always run on
        /// the raising thread.
        /// </summary>
        private readonly Control? control;

        protected BaseBindingObject() { }

        protected BaseBindingObject(Control baseControl)
        {
            control = baseControl;
        }

        /// <summary>
        /// Notifies clients that a property value has changed.
        /// </summary>
        /// <param name="propName">The name of the property that changed.</param>
        public void RaisePropertyChanged([CallerMemberName] string? propName = null)
        {
            // When a property setter calls this with no argument, CallerMemberName fills in that
            // property's name.
            RaisePropertyChanged(this, propName);
        }

        /// <summary>
        /// Notifies clients that a property value has changed.
        /// </summary>
        /// <param name="sender">Sender object of the event.</param>
        /// <param name="propName">The name of the property that changed.</param>
        private void RaisePropertyChanged(object sender, string? propName)
        {
            // Copying the delegate first means a handler removed by another thread between the
            // check and the call cannot leave it null.
            var handler = PropertyChanged;
            if (handler == null)
                return;
            
            var baseControl = control;
            if (baseControl != null && baseControl.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the handlers.
                baseControl.Invoke(handler, sender, new PropertyChangedEventArgs(propName));
                return;
            }
            handler(sender, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// A list that determines to which properties changes need to be discarded.
        /// </summary>
        public virtual List<string>? PropertyNamesToDiscard => null;

        /// <summary>
        /// Determines whether the PropertyChanged handling is suppressed or not.
        /// </summary>
        public virtual bool SuppressPropertyChangedHandling => false;
    }
}
