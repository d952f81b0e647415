/*
 * Stand-in for the Crownwood DotNetMagic tab control as 004's ControlServerPicker uses it:
 * a WinForms TabControl whose pages carry an image. Written from those calls only; of the
 * look-and-feel settings only PositionTop acts (tabs on top, else at the bottom).
 */
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle { Plain }
}

namespace Crownwood.DotNetMagic.Controls
{
    public class TabControl : System.Windows.Forms.TabControl
    {
        public TabControl()
        {
            ImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
        }

        /// <summary>
        /// AllowCtrlTab and AllowDragReorder are only stored. The WinForms base still switches
        /// pages on Ctrl+Tab when AllowCtrlTab is false, and pages cannot be dragged to a new place
        /// even when AllowDragReorder is true.
        /// </summary>
        public bool AllowCtrlTab { get; set; }
        public bool AllowDragReorder { get; set; }
        public bool BoldSelectedPage { get; set; }
        public bool IDE2005HeaderBorder { get; set; }
        public bool IDE2005PixelBorder { get; set; }
        public bool MediaPlayerDockSides { get; set; }
        public bool OfficeDockSides { get; set; }
        public bool ShowDropSelect { get; set; }
        public bool TextTips { get; set; }
        public Common.VisualStyle Style { get; set; }

        public bool PositionTop
        {
            get => Alignment == TabAlignment.Top;
            set => Alignment = value ? TabAlignment.Top : TabAlignment.Bottom;
        }

        // Each page's Image goes into the control's ImageList, in page order.
        internal void UpdateImages()
        {
            ImageList.Images.Clear();
            foreach (System.Windows.Forms.TabPage page in TabPages)
            {
                Image image = (page as TabPage)?.Image;
                if (image != null)
                    ImageList.Images.Add(image);
                page.ImageIndex = image != null ? ImageList.Images.Count - 1 : -1;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdateImages();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ImageList?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        Image image;

        public Color InactiveBackColor { get; set; }
        public Color InactiveTextBackColor { get; set; }
        public Color InactiveTextColor { get; set; }
        public Color SelectBackColor { get; set; }
        public Color SelectTextBackColor { get; set; }
        public Color SelectTextColor { get; set; }
        public bool Selected { get; set; }

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                (Parent as TabControl)?.UpdateImages();
            }
        }
    }
}
