/*
 * Draws a fixed-width label whose long text is shortened with a path-style ellipsis.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace System.Windows.Forms {
    public class PathLabel : Label {
        [Browsable(false)]
        public override bool AutoSize {
            get {
                return base.AutoSize;
            }
            // Ignores the assigned value and keeps AutoSize off, so the label never grows to fit
            // the text.
            set {
                base.AutoSize = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            TextFormatFlags flags = TextFormatFlags.PathEllipsis;
            TextRenderer.DrawText(e.Graphics, Text, Font, this.ClientRectangle, this.ForeColor, flags);
        }
    }
}
