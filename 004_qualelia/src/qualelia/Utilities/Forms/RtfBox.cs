/*
 * Shows a text or RTF file read-only with one OK button; AboutForm opens it for its licence links.
 */
using System.IO;
using System.Windows.Forms;

namespace qualelia.Utilities.Forms
{
    public class RtfBox : Form
    {
        private readonly RichTextBox richTextBox;
        private readonly Button btnOk;
        private string fileName;

        public RtfBox()
        {
            richTextBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(richTextBox);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnOk;
        }

        /// <summary>
        /// Setting it loads the file: ".rtf" as rich text, anything else as plain text.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                if (Path.GetExtension(value).ToLower() == ".rtf")
                    richTextBox.LoadFile(value, RichTextBoxStreamType.RichText);
                else
                    richTextBox.Text = File.ReadAllText(value);
            }
        }

        public string OkText
        {
            get { return btnOk.Text; }
            set { btnOk.Text = value; }
        }
    }
}
