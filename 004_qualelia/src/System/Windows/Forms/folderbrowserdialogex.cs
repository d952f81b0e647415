/*
 * Shows the Windows folder-picking dialog by driving a hidden OpenFileDialog through non-public
 * Windows Forms members found by reflection. The static fields look these members up once.
 * ShowDialog starts a one-shot timer, and ShowDialogImpl then builds the native dialog, adds the
 * pick-folders option, shows it modally and turns its result into OK or Cancel. RootFolder and
 * Description pass straight through to the inner dialog's initial directory and title, and the
 * chosen folder is read back through SelectedPath.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    public class FolderBrowserDialogEx : Component
    {
        #region fields

        readonly OpenFileDialog _openFileDialog;
        readonly Timer _timer;
        const string _foldersFilter = "Folders|\n";
        const BindingFlags _flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly Assembly
            _sWindowsFormsAssembly = typeof(FileDialog).Assembly;
        /// <summary>
        /// These lookups run once per process when the type is first used; if a named internal type
        /// is absent, the chained calls throw inside the type initializer.
        /// </summary>
        static readonly Type
            _sIFileDialogType = _sWindowsFormsAssembly.GetType("System.Windows.Forms.FileDialogNative+IFileDialog");
        static readonly MethodInfo
            _sCreateVistaDialogMethodInfo = typeof(OpenFileDialog).GetMethod("CreateVistaDialog", _flags),
            _sOnBeforeVistaDialogMethodInfo = typeof(OpenFileDialog).GetMethod("OnBeforeVistaDialog", _flags),
            _sGetOptionsMethodInfo = typeof(FileDialog).GetMethod("GetOptions", _flags),
            _sSetOptionsMethodInfo = _sIFileDialogType.GetMethod("SetOptions", _flags);
        /// <summary>
        /// The pick-folders option bit, read from the internal enum field so it can be OR-ed into
        /// the dialog's existing options.
        /// </summary>
        static readonly uint
            _sFosPickFoldersBitFlag = (uint)_sWindowsFormsAssembly.GetType("System.Windows.Forms.FileDialogNative+FOS").GetField("FOS_PICKFOLDERS").GetValue(null);
        static readonly ConstructorInfo
            _sVistaDialogEventsConstructorInfo = _sWindowsFormsAssembly.GetType("System.Windows.Forms.FileDialog+VistaDialogEvents").GetConstructor(_flags, null, new[] { typeof(FileDialog) }, null);
        static readonly MethodInfo
            _sAdviseMethodInfo = _sIFileDialogType.GetMethod("Advise"),
            _sUnAdviseMethodInfo = _sIFileDialogType.GetMethod("Unadvise"),
            _sShowMethodInfo = _sIFileDialogType.GetMethod("Show");

        #endregion

        #region native

        /// <summary>
        /// Supplies an owner when the caller gives none, so the dialog stays modal to the thread's
        /// active window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetActiveWindow();

        #endregion

        #region construct and destroy

        public FolderBrowserDialogEx() {
            _openFileDialog = new OpenFileDialog {
                AddExtension = false,
                CheckFileExists = false,
                DereferenceLinks = true,
                Filter = _foldersFilter,
                Multiselect = false
            };
            // Fires a single time, one second after ShowDialog starts it, because its handler
            // stops it before doing anything else.
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Tick += TimerEventProcessor;
        }

        /// <summary>
        /// The inner dialog and the timer belong to this component and are released only on
        /// explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                _openFileDialog.Dispose();
                _timer.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region properties

        public string RootFolder {
            get { return _openFileDialog.InitialDirectory; }
            set { _openFileDialog.InitialDirectory = value; }
        }

        public string Description {
            get { return _openFileDialog.Title; }
            set { _openFileDialog.Title = value; }
        }

        /// <summary>
        /// Reading returns the path chosen in the last dialog, while assigning sets only the folder
        /// the next dialog opens in.
        /// </summary>
        public string SelectedPath {
            get { return _openFileDialog.FileName; }
            set { _openFileDialog.InitialDirectory = value; }
        }

        public bool ShowNewFolderButton {
            get { return true; }
        }

        #endregion

        #region methods

        public DialogResult ShowDialog() {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner) {
            // Started before the modal call, so the tick is dispatched by the dialog's own message
            // loop while the dialog is open.
            _timer.Start();
            if (ShowDialogImpl(owner != null ? owner.Handle : IntPtr.Zero))
                return DialogResult.OK;
            else
                return DialogResult.Cancel;
        }

        /// <summary>
        /// Stops the timer first so the Shift+Ctrl+E keystroke is sent once; SendWait then blocks
        /// until the receiving window has processed it.
        /// </summary>
        void TimerEventProcessor(Object myObject, EventArgs myEventArgs) {
            _timer.Stop();
            SendKeys.SendWait("+^E");
        }

        #endregion

        #region magic

        /// <summary>
        /// The order matters: the native object is created, OpenFileDialog copies its settings onto
        /// it, and then its options are read back and rewritten with the pick-folders bit added.
        /// </summary>
        bool ShowDialogImpl(IntPtr hWndOwner) {
            if (hWndOwner == IntPtr.Zero)
                hWndOwner = GetActiveWindow();
            object r = _sCreateVistaDialogMethodInfo.Invoke(_openFileDialog, new object[] { });// create FileDialogNative.IFileDialog
            _sOnBeforeVistaDialogMethodInfo.Invoke(_openFileDialog, new[] { r });
            _sSetOptionsMethodInfo.Invoke(r, new object[] { (uint)_sGetOptionsMethodInfo.Invoke(_openFileDialog, new object[] { }) | _sFosPickFoldersBitFlag });
            object[] parameters = { _sVistaDialogEventsConstructorInfo.Invoke(new object[] { _openFileDialog }), (uint)0 };
            // Reflection writes the out cookie from Advise back into parameters[1], which is why
            // the same array later supplies it to Unadvise.
            _sAdviseMethodInfo.Invoke(r, parameters);
            try {
                // Show returns an HRESULT, and only zero counts as a selection, so any other
                // result, including a cancel, maps to Cancel; the finally block detaches the event
                // sink even if Show throws.
                return 0 == (int)_sShowMethodInfo.Invoke(r, new object[] { hWndOwner });
            } finally { _sUnAdviseMethodInfo.Invoke(r, new[] { parameters[1] }); }
        }

        #endregion
    }
}
