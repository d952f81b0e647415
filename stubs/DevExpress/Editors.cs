/*
 * Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors.Controls, .Repository): the
 * in-cell button editor and date editor that 004's ControlServerRegistryList puts in its grid,
 * written from those calls only. The grid stand-in (Grid.cs) draws them: a button editor as its
 * first button's image, a date editor as text in its display format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Glyph }
    public enum BorderStyles { Simple }
    public enum TextEditStyles { DisableTextEditor }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            // Of all these arguments only kind and imageOptions are kept. Caption, width, enabled,
            // visible, shortcut, appearances, tool tips and tag are dropped, whereas DevExpress's
            // EditorButton keeps them as properties.
            ImageOptions = imageOptions ?? new EditorButtonImageOptions();
        }

        public ButtonPredefines Kind { get; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick()
        {
            // The event always names Buttons[0], so handlers cannot tell several buttons apart
            // here. DevExpress passes the button that was actually pressed.
            if (Buttons.Count > 0)
                ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Buttons[0]));
        }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public class CalendarTimeProperties : ISupportInitialize
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public CalendarTimeProperties CalendarTimeProperties { get; } = new CalendarTimeProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public object NullDate { get; set; }
        public string NullText { get; set; }

        // NullText for the null date, else the value in DisplayFormat.FormatString.
        internal string GetDisplayText(object value)
        {
            if (value == null || Equals(value, NullDate))
                return NullText ?? "";
            return value is IFormattable f ? f.ToString(DisplayFormat.FormatString, null) : value.ToString();
        }
    }
}
