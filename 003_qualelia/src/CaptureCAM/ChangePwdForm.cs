/*
 * Runs a dialog that changes the password of a local account, in one of two modes chosen by the
 * ApplicationToLogIn value. In ScreenCam mode no server is contacted: the entry is checked against
 * the password given through CurrentPassword and the dialog ends with DialogResult.OK. Otherwise
 * the Load handler asks the server for its capabilities and keeps the inputs disabled unless
 * password change is supported, and the Change button sends the request through a short-lived
 * CCUserManagementClient while logging the attempt. After a success a one-second countdown closes
 * the form, and any typing or new click resets it. Helpers that touch controls re-post themselves
 * to the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using qualelia.CaptureCAM.Properties;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.AD;

namespace qualelia.CaptureCAM
{
    public partial class ChangePwdForm : Form
    {
        /// <summary>
        /// Host used for both the diagnose provider and the user-management client; localhost when
        /// built through the app-only constructor.
        /// </summary>
        private readonly string server;
        private readonly Assembly callingAssembly;
        /// <summary>
        /// Created only outside ScreenCam mode, so it is null there; the ScreenCam path in
        /// btnChange_Click returns before using it and OnFormClosing guards it with ?.
        /// </summary>
        private readonly CCUserManagementLogging changePwdLogger;

        /// <summary>
        /// Seconds left before the form closes itself after a successful change; starts at
        /// countdownStart and is decremented by tmrCountDown_Tick.
        /// </summary>
        private int countdown;
        private const int countdownStart = 6;
        private Guid diagnoseProviderId;
        private readonly ApplicationToLogIn _app;
        /// <summary>
        /// Expected current password for ScreenCam mode, set only through the CurrentPassword
        /// setter and never put into the text box.
        /// </summary>
        private string currentPassword;
        /// <summary>
        /// True when there is no current password yet; in ScreenCam mode it skips the comparison
        /// with currentPassword.
        /// </summary>
        private bool firstPassword;
        private LoginData _loginData;

        #region Properties

        public string UserName
        {
            get { return tbUserName.Text.Trim(); }
            set { tbUserName.Text = value; }
        }

        /// <summary>
        /// The getter reads what the user typed, while the setter stores the expected password and
        /// sets firstPassword when it is null or whitespace; it writes the field directly, so
        /// unlike the FirstPassword setter it leaves the text box, button text and caption
        /// unchanged.
        /// </summary>
        public string CurrentPassword
        {
            get { return tbCurrPassword.Text; }
            set
            {
                currentPassword = value; 
                firstPassword = string.IsNullOrWhiteSpace(currentPassword);
            }
        }

        public string NewPassword
        {
            get { return tbNewPassword.Text; }
            set { tbNewPassword.Text = value; }
        }

        public bool FirstPassword
        {
            get { return firstPassword;}
            set 
            {
                // Also disables the current-password box and switches the button text and window
                // caption between the set-new and change variants.
                firstPassword = value;
                tbCurrPassword.Enabled = !firstPassword;
                btChange.Text = firstPassword
                    ? Resources.ChangePwdForm_AcceptPwd
                    : Resources.ChangePwdForm_ChangePwd;
                this.Text = firstPassword
                    ? Resources.ChangePwdForm_Text_SetNewPwd
                    : Resources.ChangePwdForm_Text_ChangePwd;
            }
        }

        /// <summary>
        /// Built from the text boxes on first access and then returned as is, so later edits are
        /// not reflected; Succeeded is always true on it.
        /// </summary>
        public LoginData LoginData => _loginData ?? GetLoginData();
        private LoginData GetLoginData()
        {
            _loginData = new LoginData();
            _loginData.UserName = UserName;
            _loginData.Pwd = CurrentPassword;
            _loginData.NewPwd = NewPassword;
            _loginData.Succeeded = true;
            return _loginData;
        }
        #endregion
        #region Methods

        /// <summary>
        /// The box stays enabled but read-only, so the name is shown but cannot be edited.
        /// </summary>
        public void ForceUserName(string name)
        {
            tbUserName.Text = name;
            tbUserName.ReadOnly = true;
        }
        #endregion
        #region Static convenience-ish methods

        /// <summary>
        /// Shows the dialog modally for app, directly when isOnUIThread returns true, otherwise by
        /// handing ShowChangePwdForm and app to forceOnUiThread.
        /// </summary>
        public static void ShowChangePwdFormSafe(Func<bool> isOnUIThread, Func<Action<ApplicationToLogIn>, ApplicationToLogIn, bool, object[], object> forceOnUiThread, ApplicationToLogIn app)
        {
            if (isOnUIThread())
            {
                ShowChangePwdForm(app);
            }
            else
            {
                forceOnUiThread(ShowChangePwdForm, app, false, null);
            }
        }

        /// <summary>
        /// The app-only constructor targets localhost; the using block disposes the form once the
        /// modal loop ends.
        /// </summary>
        private static void ShowChangePwdForm(ApplicationToLogIn app = ApplicationToLogIn.Undefined)
        {
            using (var form = new ChangePwdForm(app))
            {
                form.ShowDialog();
            }
        }
        #endregion
        #region Constructors and Form eventhandlers

        /// <summary>
        /// NoInlining keeps this constructor as its own stack frame, so Assembly.GetCallingAssembly
        /// below reports the assembly that called it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChangePwdForm(string server, ApplicationToLogIn app = ApplicationToLogIn.Undefined)
        {
            InitializeComponent();

            this.server = server;
            _app = app;
            tbFeedback.BackColor = this.BackColor;
            countdown = countdownStart;
            diagnoseProviderId = Guid.NewGuid();
            // In ScreenCam mode only the header image changes; no calling assembly or logger is
            // set up.
            if (app == ApplicationToLogIn.ScreenCam)
            {
                ShowScreenCamHeader();
            }
            else
            {
                this.callingAssembly = Assembly.GetCallingAssembly();
                changePwdLogger = new CCUserManagementLogging(callingAssembly, server);
            }
        }

        private void ShowScreenCamHeader()
        {
            pbHeader.Image = Resources.qualeliaCapture_ScreenCam;
            pbHeader.Width = 435;
        }

        public ChangePwdForm(ApplicationToLogIn app): this("localhost", app)
        {
        }

        private void ChangePwdForm_Load(object sender, EventArgs e)
        {
            // ScreenCam mode needs no server, so the controls stay enabled.
            if (_app == ApplicationToLogIn.ScreenCam)
                return;

            // Inputs stay disabled unless the capability check succeeds; every failing path leaves
            // them disabled and shows red feedback.
            ChangeEnabled(false);
            try
            {
                var requests = new List<DiagnoseRequest>();
                requests.Add(new DiagnoseRequest(CCDiagnoseType.GetServerCapabilities, -1));

                List<byte[]> response = null;

                using (var provider = new CCDiagnoseProvider(server))
                {
                    response = provider.DoRequest(requests);
                }

                List<Object> responseObjects = new List<object>();
                if (response != null)
                {
                    // Every reply is deserialized, but only the first is inspected, and it must be
                    // a bool array.
                    foreach (byte[] r in response)
                        responseObjects.Add(ObjectSerializer.ByteArrayToObject(r));

                    if (responseObjects.Count > 0)
                    {
                        var capabilities = responseObjects[0] as bool[];
                        if (capabilities != null)
                        {
                            //old server do not support ChangePassword function!
                            if (capabilities.Length > 9 && capabilities[9])
                            {
                                // Support needs at least ten flags with the one at index 9 set; a
                                // shorter array, a false flag, or a null or non-array reply all
                                // fall through to the not-supported message naming the server.
                                ChangeEnabled(true);
                                tbUserName.Select();
                                return;
                            }
                        }
                    }
                }

                //server do not support ChangePassword function!
                SetFeedBack(string.Format(Resources.ChangePwd_Err_NotSupported, server), false);
            }
            catch (Exception ex)
            {
                SetFeedBack(string.Format(Resources.ChangePwd_Err_Exception, ex.Message), false);
            }
        }

        /// <summary>
        /// Stops any running countdown and disables input while the request runs; every return
        /// inside the try still passes through finally, which shows the feedback, starts the
        /// countdown only on success and enables input again.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            ResetCounter();
            ChangeEnabled(false);

            bool bOK = false;
            string feedback = string.Empty;
            try
            {
                var logindata = new LoginData(tbUserName.Text.Trim(), tbCurrPassword.Text);
                logindata.NewPwd = tbNewPassword.Text;

                // The validation message is left in feedback and shown in red by the finally
                // block.
                if (!IsInputValid(logindata, out feedback))
                    return;

                if (_app == ApplicationToLogIn.ScreenCam)
                {
                    // When firstPassword is true any entry is accepted; otherwise the typed
                    // current password must equal the one given through CurrentPassword.
                    if (currentPassword != logindata.Pwd && !firstPassword)
                    {
                        feedback = Resources.ChangePwd_InvalidPassword;
                        return;
                    }

                    bOK = true;
                    this.DialogResult = DialogResult.OK;
                    feedback = Resources.ChangePwd_Success;
                    // acccept the new password
                    return;
                }

                changePwdLogger.AddLog("Password change attempt for user <<" + logindata.UserName + ">>");

                CUserOperationResult res = null;
                // The client lives only for this single call.
                using (var client = new CCUserManagementClient(server))
                {
                    res = client.ChangePassword(logindata);
                }
                
                if (res != null && res.Successful)
                {
                    changePwdLogger.AddLog("Password for user <<" + logindata.UserName + ">> changed successfully");
                    feedback = Resources.ChangePwd_Success;
                    bOK = true;
                }
                else
                {
                    // The server's message is preferred; a null result or blank message gives the
                    // generic unknown error.
                    feedback = (res != null && !string.IsNullOrWhiteSpace(res.Message))
                        ? res.Message : Resources.ChangePwd_Err_Unknown;
                }
            }
            catch (Exception ex)
            {
                // Connection and call exceptions are reported with their message instead of
                // propagating out of the click handler.
                feedback = string.Format(Resources.ChangePwd_Err_Exception, ex.Message);
            }
            finally
            {
                SetFeedBack(feedback, bOK);
                if (bOK)
                    tmrCountDown.Start();

                ChangeEnabled(true);
            }
        }

        /// <summary>
        /// Ignored once the form is being disposed; from another thread it re-posts itself with
        /// BeginInvoke and returns, so callers never block.
        /// </summary>
        private void SetFeedBack(string msg, bool bIsPositive)
        {
            if (this.IsDisposed || this.Disposing)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action<string, bool>)this.SetFeedBack, msg, bIsPositive);
            }
            else
            {
                tbFeedback.ForeColor = bIsPositive ? Color.Green : Color.Red;
                tbFeedback.Text = msg;
                
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: user name present, not a domain
        /// account, new password equals the verify box, new password not blank. Two empty password
        /// boxes pass the match check and fail on the blank check.
        /// </summary>
        private bool IsInputValid(LoginData ld, out string error)
        {
            error = String.Empty;

            if (String.IsNullOrWhiteSpace(ld.UserName))
            {
                error = Resources.ChangePwd_Err_NoUsername;
                return false;
            }

            if (ld.IsDomainAccount)
            {
                error = Resources.ChangePwd_Err_NotLocal;
                return false;
            }

            if (ld.NewPwd != tbVerifyPassword.Text)
            {
                error = Resources.ChangePwd_Err_NoMatch;
                return false;
            }

            if (String.IsNullOrWhiteSpace(ld.NewPwd))
            {
                error = Resources.ChangePwd_Err_EmptyPwd;
                return false;
            }
            return true;
        }

        private void tmrCountDown_Tick(object sender, EventArgs e)
        {
            // With countdownStart 6 and a 1000 ms interval the button shows Cancel (5) down to
            // Cancel (1); on the sixth tick the timer stops and the form closes, about six seconds
            // after the success.
            countdown--;
            if (countdown == 0)
            {
                tmrCountDown.Stop();
                Close();
            }
            btCancel.Text = String.Format("{0} ({1})", Resources.Cancel, countdown);
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            ResetCounter();
        }

        /// <summary>
        /// Runs on every text change and on each click, so editing any box cancels a pending
        /// auto-close and restores the plain Cancel caption.
        /// </summary>
        private void ResetCounter()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)ResetCounter);
            }
            else
            {
                countdown = countdownStart;
                tmrCountDown.Stop();
                countdown = countdownStart;
                btCancel.Text = Resources.Cancel;
            }
        }

        private void ChangeEnabled(bool bEnable)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action<bool>)ChangeEnabled, bEnable);
                return;
            }

            // The Change button and all four text boxes are switched together.
            btChange.Enabled = tbUserName.Enabled = tbCurrPassword.Enabled =
                               tbNewPassword.Enabled = tbVerifyPassword.Enabled = bEnable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Flushes the log when the form closes; in ScreenCam mode there is no logger.
            changePwdLogger?.FlushAsync();
        }
        #endregion
    }
}
