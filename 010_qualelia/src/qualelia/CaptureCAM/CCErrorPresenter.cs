/*
 * Shows an error as a black panel with a camera picture and yellow centred text, and can show
 * login and change-password buttons under it. SetErrorText is the entry point: it moves the call
 * onto the UI thread and applies the button state. When the text or picture index changes, it
 * rebuilds a cached bitmap in CreateImage and then shows, hides or repaints the control. OnPaint
 * scales that bitmap down to fit, centres it and places the buttons. Picture lookup always tries
 * "camera" plus the index and falls back to "camera0" if the lookup throws. Button clicks are
 * raised again as this control's own events.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class CCErrorPresenter : UserControl
    {
        #region Fields
        
        /// <summary>
        /// Selects the picture resource "camera" + imageIndex; it is only changed together with
        /// text in SetErrorText.
        /// </summary>
        private int imageIndex = 0;
        private string text = null;
        /// <summary>
        /// Cached bitmap of picture plus text, built by CreateImage and owned by this control; it
        /// is disposed when replaced and in Dispose.
        /// </summary>
        private Image image = null;
        /// <summary>
        /// Gap in pixels between the two buttons; half of it is kept below the change-password
        /// button.
        /// </summary>
        private int padding = 6;
        
        /// <summary>
        /// Re-entrancy guard for OnButtonSizeChanged, because setting a button's Width raises
        /// SizeChanged again.
        /// </summary>
        private bool bIgnoreSizeChanges = false;

        private Button btnLogin;
        private Button btnChangePwd;

        private bool showUserButtons = false;
        private bool isSecondaryLogin = false;

        #endregion
        
        #region constructor

        public CCErrorPresenter()
        {
            // If CreateUserButtons throws, the finally block disposes the half-built control and
            // its child buttons before the exception leaves the constructor.
            bool bFullyCreated = false;
            try
            {
                // AllPaintingInWmPaint skips the separate background erase, since OnPaint fills
                // black itself. ResizeRedraw repaints the whole client area on every resize.
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
                CreateUserButtons();
                bFullyCreated = true;
            }
            finally
            {
                if (!bFullyCreated)
                    Dispose();
            }
        }

        #endregion

        #region public methods

        public void SetErrorText(string text,
                                 int imageIndex,
                                 bool bShowLogin,
                                 bool isSecondaryLogin)
        {
            // BeginInvoke posts the call to the UI thread and returns at once, so the update
            // happens after this method returns on the calling thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, int, bool, bool>(SetErrorText), text, imageIndex, bShowLogin, isSecondaryLogin);
                return;
            }
            // Button state is applied on every call, even when the text and index have not
            // changed.
            showUserButtons = bShowLogin;
            this.isSecondaryLogin = isSecondaryLogin;
            ShowHideUserButtons();
            
            // Including !Visible lets a repeated, identical error show the control again after it
            // was hidden.
            if ((this.text != text) || (this.imageIndex != imageIndex) || !Visible)
            {
                this.text = text;
                this.imageIndex = imageIndex;
                // Null or empty text hides the control instead of rendering anything.
                if (!string.IsNullOrEmpty(text))
                {
                    // The bitmap is rebuilt before Show or Invalidate so that the next paint
                    // already uses the new text.
                    CreateImage();
                    if (Visible)
                        this.Invalidate();
                    else this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Returns the raw picture resource, not the composite bitmap, and sets errorImage to null
        /// when there is no text.
        /// </summary>
        public void GetErrorImageAndText(ref Image errorImage, ref string errorText)
        {
            errorText = text;

            if (string.IsNullOrEmpty(text))
                errorImage = null;
            else
            {
           	    string imageName = "camera" + imageIndex.ToString();
                try
                {
     	            errorImage = Localizer.GetImage(imageName);               
                }
                catch (System.Exception)
                {
                    errorImage = Localizer.GetImage("camera0");                  
                }
            }
            // Keeps the control reachable until the method ends.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Renders into a new bitmap of the caller's size, independent of the cached image; the
        /// caller owns the result. The picture sits in the upper half with its bottom at the centre
        /// line, and the text is top-aligned in the lower half. For example, at 640x480 with a
        /// 100x80 picture, the picture goes at (270,160) and the text box is (0,240,640,240).
        /// </summary>
        public Bitmap GetErrorImage(int width, int height)
        {
            string imageName = "camera" + imageIndex.ToString();
            Image errorImage = null;
            try
            {
   	            errorImage = Localizer.GetImage(imageName);                  
            }
            catch (System.Exception)
            {
                errorImage = Localizer.GetImage("camera0");               
            }

            // A new font is made on each call and disposed before returning.
            Font f = new Font("Arial", 12);

            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                int bmpHeight = bmp.Height;
                int bmpWidth = bmp.Width;
                Brush backBrush = Brushes.Black;
                g.FillRectangle(backBrush, 0, 0, bmpWidth, bmpHeight);

                int topOffSet = bmp.Height / 2 - errorImage.Height;

                int x = (bmp.Width - errorImage.Width) / 2;

                g.DrawImageUnscaled(errorImage, x, topOffSet);

                // error text follows the error always.
                int textHeight = bmp.Height / 2;
                int textWidth = bmp.Width;
                int textTop = bmp.Height / 2;
                Rectangle rx = new Rectangle(0, textTop, textWidth, textHeight);
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Near;
                format.Alignment = StringAlignment.Center;
                RectangleF textRect = rx;
                Brush textBrush = Brushes.Yellow;				
                g.DrawString(text, f, textBrush, textRect, format);
                format.Dispose();
            }
            f.Dispose();
            GC.KeepAlive(this);
            return bmp;
        }

        public event EventHandler LoginButtonClicked;
        
        public event EventHandler SecondaryLoginButtonClicked;

        public event EventHandler ChangePwdButtonClicked;

        #endregion

        #region private methods

        void DisposeImage()
        {
            if (null != image)
            {
                image.Dispose();
                image = null;
            }
        }

        /// <summary>
        /// On the disposing path the cached bitmap is released first, and the finally block makes
        /// sure base disposal still runs if that throws. The finalizer path touches only the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeImage();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// The cached bitmap does not depend on the control size, but it is rebuilt and repainted
        /// on each resize anyway.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CreateImage();
            this.Invalidate();
        }

        /// <summary>
        /// The control draws the centered error image within its bounds.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush backBrush = Brushes.Black;
            // Only the clip rectangle is filled, which also clears the area around the centred
            // image.
            g.FillRectangle(backBrush, e.ClipRectangle);

            if (null != image)
            {
                Rectangle bounds = ClientRectangle;

                int imageWidth = image.Width;
                int imageHeight = image.Height;

                // The image is only ever scaled down, never up, and both axes use the smaller
                // ratio. For example, with 200x100 bounds and a 400x100 image, scaleX is 0.5 and
                // scaleY is 1, so the image is drawn at 200x50 with x=0, y=25.
                if (image.Width > bounds.Width || image.Height > bounds.Height)
                {
                    float scaleX = (float)bounds.Width / (float)image.Width;
                    float scaleY = (float)bounds.Height / (float)image.Height;
                    float scale = Math.Min(scaleX, scaleY);
                    imageWidth = (int)((float)imageWidth * scale);
                    imageHeight = (int)((float)imageHeight * scale);
                }

                int y = (bounds.Height - imageHeight) / 2;
                int x = (bounds.Width - imageWidth) / 2;
                Rectangle imageRect = new Rectangle(x, y, imageWidth, imageHeight);
                e.Graphics.DrawImage(image, imageRect);
                // Buttons are placed only when a cached image exists and the login button is
                // visible; otherwise they keep their last positions.
                if (btnLogin != null && btnLogin.Visible)
                {
                    Point ptLogin = new Point();
                    Point ptChangePwd = new Point();
                    // Both buttons share one X, centred on the wider width; OnButtonSizeChanged
                    // normally makes the widths equal anyway.
                    int w = Math.Max(btnLogin.Width, btnChangePwd.Width);
                    ptLogin.X = (bounds.Width - w) / 2;
                    ptChangePwd.X = ptLogin.X;
                    // The change-password button is pinned to the bottom, padding/2 pixels above
                    // the edge (3 px with padding 6).
                    ptChangePwd.Y = bounds.Bottom - padding / 2 - btnChangePwd.Height;
                    // Login goes 7 px under the image. If that runs past the bottom, it is centred
                    // on the image instead. If it then overlaps change-password, it is pushed up
                    // to padding pixels above that button.
                    ptLogin.Y = imageRect.Bottom + 7;
                    if ((ptLogin.Y + btnLogin.Height) > bounds.Bottom)
                    {
                        ptLogin.Y = imageRect.Y + (imageRect.Height - btnLogin.Height) / 2;
                    }
                    if ((ptLogin.Y + btnLogin.Height) > (ptChangePwd.Y - padding))
                    {
                        ptLogin.Y = ptChangePwd.Y - padding - btnLogin.Height;
                    }

                    // this check gets rid of a flicker when location of a button gets set again to the 
                    // already existing value
                    if (ptLogin != btnLogin.Location)
                        btnLogin.Location = ptLogin;
                    if (ptChangePwd != btnChangePwd.Location)
                        btnChangePwd.Location = ptChangePwd;
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds a bitmap max(picture width, text width + 20) wide and picture height + text
        /// height + 20 tall, with the picture top-centred and the text centred in the band below
        /// it. For example, a 120x90 picture and text measuring 300x18 give a 320x128 bitmap whose
        /// text band is y=90, height 38.
        /// </summary>
        void CreateImage()
        {
            if (string.IsNullOrEmpty(text))
            {
                if (null != image)
                {
                    image.Dispose();
                    image = null;
                }
            }
            else
            {
            	string imageName = "camera" + imageIndex.ToString();
                Image errorImage = null;

                try
                {
                    errorImage = Localizer.GetImage(imageName);
                }
                catch (System.Exception)
                {
                    errorImage = Localizer.GetImage("camera0");
                }

                // A screen Graphics is used only to measure the text, because the bitmap's size
                // depends on that measurement.
                using (Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                {
                    Font f = new Font("Arial", 12);

                    SizeF ws = g.MeasureString(text, f);

                    int desiredWidth = errorImage.Width;
                    int desiredWidthTxt = (int)((double)((double)ws.Width + 20));
                    int desiredHeight = (int)ws.Height;

                    Bitmap bmp = new Bitmap(Math.Max(desiredWidth, desiredWidthTxt), errorImage.Height + desiredHeight + 20, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                    using (Graphics gx = Graphics.FromImage(bmp))
                    {
                        int bmpHeight = bmp.Height;
                        int bmpWidth = bmp.Width;
                        Brush backBrush = Brushes.Black;
                        gx.FillRectangle(backBrush, 0, 0, bmpWidth, bmpHeight);

                        // error image comes first.
                        gx.DrawImageUnscaled(errorImage, (bmp.Width - errorImage.Width) / 2, 0);

                        // error text follows an error always.
                        int textHeight = bmp.Height - errorImage.Height;
                        int textWidth = bmp.Width;
                        int textTop = errorImage.Height;
                        Rectangle ry = new Rectangle(0, textTop, textWidth, textHeight);
                        StringFormat format = new StringFormat();
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Center;
                        RectangleF textRect = (RectangleF)ry;
                        Brush textBrush = Brushes.Yellow;					               
                        gx.DrawString(text, f, textBrush, textRect, format);
                        format.Dispose();
                    }
                    // The old cached image is disposed before being replaced.
                    DisposeImage();
                    image = bmp;
                    f.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs from the constructor, while showUserButtons and isSecondaryLogin are still false,
        /// so both buttons start hidden and the login button gets the primary text. AutoSize makes
        /// each width follow its text, which is padded with two spaces on each side.
        /// </summary>
        void CreateUserButtons()
        {
            btnLogin = new Button();
            btnLogin.UseVisualStyleBackColor = true;
            btnLogin.ForeColor = System.Drawing.SystemColors.ControlText;
            btnLogin.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnLogin.Font = System.Drawing.SystemFonts.DefaultFont;
            btnLogin.Click += new System.EventHandler(btnLogin_Click);
            btnLogin.AutoSize = true;
            btnLogin.Location = new System.Drawing.Point(0, 0);
            btnLogin.Visible = showUserButtons;
            btnLogin.Enabled = true;
            this.Controls.Add(btnLogin);

            btnChangePwd = new Button();
            btnChangePwd.UseVisualStyleBackColor = true;
            btnChangePwd.ForeColor = System.Drawing.SystemColors.ControlText;
            btnChangePwd.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnChangePwd.Font = System.Drawing.SystemFonts.DefaultFont;
            btnChangePwd.Click += new System.EventHandler(btnChangePwd_Click);
            btnChangePwd.AutoSize = true;
            btnChangePwd.Location = new System.Drawing.Point(0, 0);
            btnChangePwd.Visible = showUserButtons;
            btnChangePwd.Enabled = true;
            this.Controls.Add(btnChangePwd);

            // These handlers are attached only after both buttons exist, because
            // OnButtonSizeChanged reads both of them.
            btnLogin.SizeChanged += new EventHandler(OnButtonSizeChanged);
            btnChangePwd.SizeChanged += new EventHandler(OnButtonSizeChanged);

            btnLogin.Text = "  " + Localizer.GetString((isSecondaryLogin) ? 
                                                        "SecondaryLoginButtonText" : 
                                                        "LoginButtonText") + "  ";
            btnChangePwd.Text = "  " + Localizer.GetString("ChangePwdButtonText") + "  ";
        }

        /// <summary>
        /// A single login button serves both modes; isSecondaryLogin, set by the last SetErrorText
        /// call, chooses which event fires.
        /// </summary>
        void btnLogin_Click(object sender, EventArgs e)
        {
            if (isSecondaryLogin)
                SecondaryLoginButtonClicked?.Invoke(sender, e);
            else
                LoginButtonClicked?.Invoke(sender, e);
        }

        void btnChangePwd_Click(object sender, EventArgs e)
        {
            ChangePwdButtonClicked?.Invoke(sender, e);
        }

        /// <summary>
        /// Resets the button texts each time the buttons are shown, because isSecondaryLogin may
        /// have changed since the last call.
        /// </summary>
        void ShowHideUserButtons()
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(ShowHideUserButtons));
            else
            {
                if (btnLogin != null)
                {
                    if (showUserButtons)
                    {
                        btnLogin.Text = "  " + Localizer.GetString((isSecondaryLogin) ?
                                                                    "SecondaryLoginButtonText" :
                                                                    "LoginButtonText") + "  ";
                        btnChangePwd.Text = "  " + Localizer.GetString("ChangePwdButtonText") + "  ";           
                        btnLogin.Show();
                        btnChangePwd.Show();
                    }
                    else
                    {
                        btnLogin.Hide();
                        btnChangePwd.Hide();
                    }
                }     
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives both buttons the larger of their two widths, so they line up in OnPaint.
        /// </summary>
        void OnButtonSizeChanged(object sender, EventArgs e)
        {
            if (!bIgnoreSizeChanges)
            {
                bIgnoreSizeChanges = true;

                int w = Math.Max(btnLogin.Width, btnChangePwd.Width);
                btnChangePwd.Width = w;
                btnLogin.Width = w;

                bIgnoreSizeChanges = false;
            }
        }
        #endregion
    }
}
