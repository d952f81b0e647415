/*
 * Shows an about box filled from properties that the caller sets before the form loads. On Load,
 * each text goes to its label, and any label with an empty value is hidden. The licence paths are
 * then made absolute, and their links are hidden when no path is given. A click shows the file
 * inside the application or hands it to the system viewer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace qualelia.Utilities.Forms
{
    public partial class AboutForm : Form
    {
        public string ProductNameAndVersion { get; set; }
        public Image ProductIcon { get; set; }

        public string Caption1 { get; set; }
        public string Value1 { get; set; }
        public string Caption2 { get; set; }
        public string Value2 { get; set; }
        public string Caption3 { get; set; }
        public string Value3 { get; set; }
        public string Caption4 { get; set; }
        public string Value4 { get; set; }

        public string QualeliaLicenseFile { get; set; }
        public string ThirdPartyLicensesFile { get; set; }
        
        public AboutForm()
        {
            InitializeComponent();
            picIcon.Image = Properties.Resources.about_background;
            // The link area covers the whole label text as set by InitializeComponent, so every
            // character is clickable.
            linkAgreement.LinkArea = new LinkArea(0, linkAgreement.Text.Length);
            linkLicenses.LinkArea = new LinkArea(0, linkLicenses.Text.Length);
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            // Replaces the background image set in the constructor, so a null ProductIcon leaves
            // the picture box empty.
            picIcon.Image = ProductIcon;
            SetLabel(lblProduct, () => ProductNameAndVersion);

            SetLabel(lblCaption1, () => Caption1);
            SetLabel(lblDetail1, () => Value1);
            SetLabel(lblCaption2, () => Caption2);
            SetLabel(lblDetail2, () => Value2);
            SetLabel(lblCaption3, () => Caption3);
            SetLabel(lblDetail3, () => Value3);
            SetLabel(lblCaption4, () => Caption4);
            SetLabel(lblDetail4, () => Value4);

            lblCopyRight.Top = lblProduct.Top + lblProduct.Height;

            // The normalized paths are stored back so the click handlers receive absolute paths.
            QualeliaLicenseFile = CheckExternalFile(linkAgreement, QualeliaLicenseFile);
            ThirdPartyLicensesFile = CheckExternalFile(linkLicenses, ThirdPartyLicensesFile);
        }

        /// <summary>
        /// A null or empty path hides the link and comes back unchanged. A relative path is
        /// resolved against the startup folder: "docs\eula.rtf" with startup folder "C:\App"
        /// becomes "C:\App\docs\eula.rtf".
        /// </summary>
        private string CheckExternalFile(LinkLabel linkLabel, string externalFile)
        {
            linkLabel.Visible = false;
            if (string.IsNullOrEmpty(externalFile))
                return externalFile;
            linkLabel.Visible = true;

            if (!System.IO.Path.IsPathRooted(externalFile))
            {
                externalFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(Application.StartupPath, externalFile));
            }
            return externalFile;
        }

        private void linkAgreement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Errors from reading the file or starting a viewer are discarded, so the about box
            // stays open.
            try
            {
                ShowFile(QualeliaLicenseFile, linkAgreement.Text);
            }
            catch (Exception)
            {
                //ignore
            }
        }
        
        private void linkLicenses_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowFile(ThirdPartyLicensesFile, linkLicenses.Text);
            }
            catch(Exception)
            {
                //ignore
            }
        }

        private void ShowFile(string file2Show, string caption)
        {
            if (string.IsNullOrEmpty(file2Show))
                return;

            // The extension is matched in lowercase, so "EULA.PDF" goes to the system viewer; any
            // other extension does nothing.
            switch (Path.GetExtension(file2Show).ToLower())
            {
                case ".txt":
                case ".rtf":
                    ShowInRtfBox(file2Show, caption);
                    break;
                case ".pdf":
                    OpenWithSystemViewer(file2Show);
                    break;
                default:
                    break;
            };
        }

        private void ShowInRtfBox(string fileToShow, string caption)
        {
            // A missing file shows nothing.
            if (!File.Exists(fileToShow))
                return;

            var screenSize = Screen.FromControl(this).Bounds;

            using (var form = new RtfBox())
            {
                form.Text = caption;
                form.FileName = fileToShow;
                // Reuses this form's OK caption, so both dialogs show the same localized text.
                form.OkText = btOk.Text;
                // Two thirds of the height of the screen this form is on, truncated: 1080 pixels
                // gives 712.
                form.Height = (int)(screenSize.Height * 0.66);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog();
            }
        }

        private void OpenWithSystemViewer(string fileToOpen)
        {
            // Shell execution opens the file with the application registered for its extension.
            var processInfo = new ProcessStartInfo
            {
                FileName = fileToOpen,
                UseShellExecute = true
            };
            Process.Start(processInfo);
        }

        /// <summary>
        /// Hides the label when the value is null or empty. Labels whose names start with
        /// lblCaption, in any case, get a trailing colon when it is missing, so "Version" becomes
        /// "Version:"; detail values are left unchanged.
        /// </summary>
        private void SetLabel(Label label, Func<string> getValue)
        {
            var value = getValue.Invoke();
            if (string.IsNullOrEmpty(value))
            {
                label.Visible = false;
                return;
            }

            string colon = ":";
            if (label.Name.StartsWith("lblCaption", StringComparison.OrdinalIgnoreCase) && !value.EndsWith(colon))
            {
                value = value + colon;
            }

            label.Text = value;
        }
    }
}
