/*
 * Stand-in for DevExpress WinForms (DevExpress.Utils, .Utils.Menu, .Utils.Drawing, .Data): the
 * appearance, menu and small helper types that 004's server lists call, written from those calls
 * only. Painting goes through System.Drawing, the popup menu is a WinForms ContextMenuStrip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { Ascending }
}

namespace DevExpress.Utils
{
    using DevExpress.Utils.Drawing;

    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Near }
    public enum FormatType { Custom }
    public enum ToolTipAnchor { Default }

    public class AppearanceOptions { public bool UseTextOptions { get; set; } }
    public class TextOptions { public HorzAlignment HAlignment { get; set; } }

    public class AppearanceObject
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        internal Font Font { get; set; }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            using (Brush brush = new SolidBrush(BackColor))
                cache.Graphics.FillRectangle(brush, bounds);
        }

        // Left-aligned, vertically centred, one line, in ForeColor.
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            Rectangle r = new Rectangle(bounds.X + 2, bounds.Y, Math.Max(0, bounds.Width - 4), bounds.Height);
            // Unlike DevExpress, which lays text out by the appearance's TextOptions, this stub
            // ignores TextOptions and Options and always draws a single left-aligned line inset 2
            // pixels on each side, trimmed with an ellipsis.
            TextRenderer.DrawText(cache.Graphics, text, Font ?? Control.DefaultFont, r, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class SuperToolTip { }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Click = click;
            Image = image;
            Enabled = true;
        }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        internal EventHandler Click { get; }
    }

    // Shown only by Show(point): a ContextMenuStrip on the owning control, one item per DXMenuItem.
    public class DXPopupMenu
    {
        readonly Control owner;
        static ContextMenuStrip strip;

        public DXPopupMenu(Control owner) { this.owner = owner; }

        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        public void Show(Point point)
        {
            strip?.Dispose();
            strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                DXMenuItem source = item;
                var menuItem = new ToolStripMenuItem(item.Caption, item.Image) { Enabled = item.Enabled };
                menuItem.Click += (s, e) => source.Click?.Invoke(source, e);
                strip.Items.Add(menuItem);
            }
            strip.Show(owner, point);
        }
    }
}
