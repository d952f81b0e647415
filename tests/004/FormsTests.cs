/*
 * Exercises the utility forms and controls of part 004 (the about box, the numeric up-downs, the
 * path label, control alignment and image scaling) through their public members. Where a behaviour
 * only shows in the UI, it uses their private designer fields and handlers instead. The Ui helper
 * reaches those members by reflection and raises clicks the way the framework does, and the
 * server-selection tests in the same namespace reuse it. Each test builds its own control inside a
 * using block, so the control is disposed before the next test starts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using qualelia.Utilities.Forms;
using Xunit;

namespace qualelia.Tests.Forms004
{
    /// <summary>Reaches the designer fields and the internal resources of part 004.</summary>
    internal static class Ui
    {
        /// <summary>
        /// Walks from the runtime type up through each base type, because Type.GetField with
        /// NonPublic never returns private fields declared on a base class. The first declaring
        /// type found wins, and a name found nowhere throws MissingFieldException naming the
        /// runtime type.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Looks up a non-public instance method by name alone on the runtime type, which suits
        /// designer-generated event handlers; the arguments are passed through as given.
        /// </summary>
        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>
        /// Reads a static non-public property of the generated resource class, so expected texts go
        /// through the same resource lookup and current UI culture as the code under test rather
        /// than being written out here.
        /// </summary>
        public static string Res(string name) => (string)typeof(AboutForm).Assembly
            .GetType("qualelia.Utilities.Forms.Properties.Resources")
            .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>What a user's click does: raises the control's Click event.</summary>
        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Shares one xUnit collection with ServerSelectionTests, so the two classes never run in
    /// parallel; both touch process-wide state such as Application.OpenForms and Cursor.Position.
    /// </summary>
    [Collection("004")]
    public class FormsTests
    {
        [Fact]
        public void AboutForm_ShowsItsTexts_HidesEmptyLabelsAndLinks_MakesPathsAbsolute()
        {
            // Caption1 has no colon and Caption2 has one, so the checks below show that a colon is
            // added only where it is missing; the licence path is given as a relative name.
            using (var form = new AboutForm { ProductNameAndVersion = "Product 1.0", Caption1 = "Version", Value1 = "1.0", Caption2 = "Build:", Value2 = "7", QualeliaLicenseFile = "licence.txt" })
            {
                // Show creates the handle and raises Load before any label is read.
                form.Show();
                Assert.Equal("Product 1.0", Ui.Field<Label>(form, "lblProduct").Text);
                Assert.Equal(new[] { "Version:", "1.0", "Build:", "7" }, new[] { "lblCaption1", "lblDetail1", "lblCaption2", "lblDetail2" }.Select(n => Ui.Field<Label>(form, n).Text));
                // Caption 3 and detail 4 were never given text, so they stay hidden.
                Assert.False(Ui.Field<Label>(form, "lblCaption3").Visible || Ui.Field<Label>(form, "lblDetail4").Visible);
                Assert.True(Ui.Field<LinkLabel>(form, "linkAgreement").Visible);
                // The agreement link shows because a licence file is set; the licences link stays
                // hidden because no licences file is.
                Assert.False(Ui.Field<LinkLabel>(form, "linkLicenses").Visible);
                // The relative licence name comes back resolved against the application's startup
                // folder.
                Assert.Equal(Path.GetFullPath(Path.Combine(Application.StartupPath, "licence.txt")), form.QualeliaLicenseFile);
            }
        }

        /// <summary>
        /// The upper-case .RTF case shows that the extension is matched without regard to case and
        /// that its RTF markup is reduced to plain text. A .doc file opens no box, so seen stays
        /// null.
        /// </summary>
        [Theory]
        [InlineData(".txt", "licence text", "licence text")]
        [InlineData(".RTF", @"{\rtf1\ansi licence {\b text}}", "licence text")]
        [InlineData(".doc", "licence text", null)]
        public void AboutForm_LicenceLink_ShowsTextAndRtfFilesInAnRtfBox(string extension, string content, string shown)
        {
            // A fresh GUID in the name keeps repeated runs from reading one another's file.
            string file = Path.Combine(Path.GetTempPath(), "licence-" + Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(file, content);
            string seen = null;
            int ticks = 0;
            // A Windows Forms timer ticks on this thread inside whatever message loop the link
            // handler runs. It is therefore what finds and closes the licence box and lets the
            // handler return.
            using (var timer = new Timer { Interval = 50 })
            using (var form = new AboutForm { QualeliaLicenseFile = file })
            {
                form.Show();
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<RtfBox>().FirstOrDefault();
                    var text = box?.Controls.OfType<RichTextBox>().Single().Text.Trim();
                    // Waits until the box is open and its text is loaded, but gives up on empty
                    // text after 100 ticks (about five seconds at 50 ms) and records what it has.
                    if (box == null || string.IsNullOrEmpty(text) && ++ticks < 100)
                        return; // not shown, or the file not loaded yet
                    // Caption, OK text and content are joined with bars, so one comparison checks
                    // all three.
                    seen = $"{box.Text}|{box.OkText}|{text}";
                    box.Close();
                };
                timer.Start();
                var link = Ui.Field<LinkLabel>(form, "linkAgreement");
                // The handler is called directly with the link's first link, as a click on it
                // would raise it.
                Ui.Call(form, "linkAgreement_LinkClicked", link, new LinkLabelLinkClickedEventArgs(link.Links[0]));
                timer.Stop();
                // The box is expected to take its caption from the link text and its OK text from
                // the about form's own OK button.
                Assert.Equal(shown == null ? null : $"{link.Text}|{Ui.Field<Button>(form, "btOk").Text}|{shown}", seen);
            }
            File.Delete(file);
        }

        [Fact]
        public void ExtendedNumericUpDown_ClampsIntoItsRange()
        {
            using (var nud = new ExtendedNumericUpDown { Minimum = 0, Maximum = 100 })
            {
                // LimitValue and SetValue clamp into Minimum..Maximum: -5 gives 0, 150 gives 100
                // and -0.5 gives 0. NaN cannot become a decimal, so it throws OverflowException.
                Assert.Equal(0m, nud.LimitValue(-5));
                Assert.Equal(42m, nud.LimitValue(42));
                nud.SetValue(150);
                Assert.Equal(100m, nud.Value);
                nud.SetValue(-0.5);
                Assert.Equal(0m, nud.Value);
                Assert.Throws<OverflowException>(() => nud.SetValue(double.NaN));
            }
        }

        /// <summary>
        /// Decimal drops trailing zeros, and Scientific writes a signed two-digit exponent (-3
        /// becomes -3e+00). Best chooses scientific for 2500000 and 0.000001 but plain decimals for
        /// 0.00001 and 0.
        /// </summary>
        [Theory]
        [InlineData(NotationType.Decimal, "1.500", "1.5")]
        [InlineData(NotationType.Decimal, "100", "100")]
        [InlineData(NotationType.Scientific, "0.00001234", "1.234e-05")]
        [InlineData(NotationType.Scientific, "-3", "-3e+00")]
        [InlineData(NotationType.Best, "2500000", "2.5e+06")]
        [InlineData(NotationType.Best, "0.000001", "1e-06")]
        [InlineData(NotationType.Best, "0.00001", "0.00001")]
        [InlineData(NotationType.Best, "0", "0")]
        public void FormattedNumericUpDown_ShowsItsValueInTheNotation(NotationType notation, string value, string text)
        {
            // Invariant parsing keeps "1.500" as one and a half whatever the machine's culture.
            decimal d = decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(text, FormattedNumericUpDown.Format(d, notation));
            // The range covers every case, and eight decimal places keep 0.00001234 from being
            // rounded by the control before it is formatted.
            using (var nud = new FormattedNumericUpDown { Minimum = -10, Maximum = 10000000, DecimalPlaces = 8 })
            {
                nud.Value = d;
                // Notation is set after Value, so changing the notation alone must refresh the
                // text.
                nud.Notation = notation;
                Assert.Equal(text, nud.Text);
            }
        }

        [Fact]
        public void TypedText_SetsTheValueAtOnce_OnlyInsideTheRange()
        {
            using (var nud = new ImmediateNumericUpDown { Minimum = 0, Maximum = 100 })
            {
                // Mono takes the first text change after construction for its own.
                nud.Text = "4";
                // Text that is in range becomes the value without leaving the box; 420 is above
                // Maximum and leaves the value at 42.
                nud.Text = "42";
                Assert.Equal(42m, nud.Value);
                nud.Text = "420";
                Assert.Equal(42m, nud.Value);
            }
            using (var nud = new NullableNumericUpDown { Minimum = 0, Maximum = 100 })
            {
                // NullableNumericUpDown holds a nullable double: null shows as empty text and
                // empty text gives null, while an unfinished "1." keeps its text and already reads
                // as 1.
                nud.Value = 2.5;
                Assert.Equal((2.5, "2.5"), (nud.Value.Value, nud.Text));
                nud.Value = null;
                Assert.Equal((null, ""), (nud.Value, nud.Text));
                nud.Text = "7";
                Assert.Equal(7, nud.Value);
                nud.Text = "1.";
                Assert.Equal(("1.", 1.0), (nud.Text, nud.Value.Value));
                nud.Text = "";
                Assert.Null(nud.Value);
            }
        }

        [Fact]
        public void PathLabel_NeverSizesItself()
        {
            using (var label = new PathLabel { Width = 60, Text = "/a/very/long/path/to/some/file.txt" })
            {
                // Setting AutoSize to true is refused, so the long path cannot widen the label
                // past 60.
                label.AutoSize = true;
                Assert.False(label.AutoSize);
                Assert.Equal(60, label.Width);
            }
        }

        [Fact]
        public void AlignControls_PutsControlsRightOfTheWidestLabel_KeepingTheirRightEdge()
        {
            // The labels' right edges are 80 and 120, so both boxes start at 130, ten past the
            // larger edge, and keep their right edges. The wide box ends at 100+200=300, giving
            // width 170; the narrow one ends at 150+100=250, giving width 120.
            var labels = new Control[] { new Label { Left = 0, Width = 80 }, new Label { Left = 20, Width = 100 } };
            var wide = new TextBox { Left = 100, Width = 200 };
            var narrow = new TextBox { Left = 150, Width = 100 };
            ControlHelper.AlignControls(labels, new Control[] { wide, narrow });
            Assert.Equal((130, 170, 130, 120), (wide.Left, wide.Width, narrow.Left, narrow.Width));
            // With no label to align against, the call throws.
            Assert.Throws<InvalidOperationException>(() => ControlHelper.AlignControls(new Control[0], new[] { wide }));
        }

        [Fact]
        public void ScaleImage_StretchesToTheSize_As32BitArgb()
        {
            // A 24-bit source shows that the result is converted to 32-bit ARGB, not only resized.
            using (var source = new Bitmap(16, 16, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(source))
                    g.Clear(Color.Red);
                using (var scaled = (Bitmap)ImageScaling.ScaleImage(source, new Size(40, 20)))
                {
                    Assert.Equal((new Size(40, 20), PixelFormat.Format32bppArgb), (scaled.Size, scaled.PixelFormat));
                    // ToArgb includes alpha, so the centre pixel must be fully opaque red after
                    // stretching to 40 by 20.
                    Assert.Equal(Color.Red.ToArgb(), scaled.GetPixel(20, 10).ToArgb());
                }
            }
        }
    }
}
