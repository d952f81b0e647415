namespace qualelia.Utilities.Forms
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.btOk = new System.Windows.Forms.Button();
            this.linkLicenses = new System.Windows.Forms.LinkLabel();
            this.linkAgreement = new System.Windows.Forms.LinkLabel();
            this.lblDetail2 = new System.Windows.Forms.Label();
            this.lblDetail4 = new System.Windows.Forms.Label();
            this.lblDetail3 = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.lblTrademarks = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCaption1 = new System.Windows.Forms.Label();
            this.lblCaption2 = new System.Windows.Forms.Label();
            this.lblCaption3 = new System.Windows.Forms.Label();
            this.lblCaption4 = new System.Windows.Forms.Label();
            this.lblDetail1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.Name = "btOk";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // linkLicenses
            // 
            this.linkLicenses.ActiveLinkColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.linkLicenses, "linkLicenses");
            this.linkLicenses.BackColor = System.Drawing.Color.Transparent;
            this.linkLicenses.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(86)))));
            this.linkLicenses.Name = "linkLicenses";
            this.linkLicenses.TabStop = true;
            this.linkLicenses.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(86)))));
            this.linkLicenses.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicenses_LinkClicked);
            // 
            // linkAgreement
            // 
            this.linkAgreement.ActiveLinkColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.linkAgreement, "linkAgreement");
            this.linkAgreement.BackColor = System.Drawing.Color.Transparent;
            this.linkAgreement.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(86)))));
            this.linkAgreement.Name = "linkAgreement";
            this.linkAgreement.TabStop = true;
            this.linkAgreement.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(86)))));
            this.linkAgreement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAgreement_LinkClicked);
            // 
            // lblDetail2
            // 
            resources.ApplyResources(this.lblDetail2, "lblDetail2");
            this.lblDetail2.BackColor = System.Drawing.Color.Transparent;
            this.lblDetail2.Name = "lblDetail2";
            // 
            // lblDetail4
            // 
            resources.ApplyResources(this.lblDetail4, "lblDetail4");
            this.lblDetail4.BackColor = System.Drawing.Color.Transparent;
            this.lblDetail4.Name = "lblDetail4";
            // 
            // lblDetail3
            // 
            resources.ApplyResources(this.lblDetail3, "lblDetail3");
            this.lblDetail3.BackColor = System.Drawing.Color.Transparent;
            this.lblDetail3.Name = "lblDetail3";
            // 
            // lblCopyRight
            // 
            resources.ApplyResources(this.lblCopyRight, "lblCopyRight");
            this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyRight.Name = "lblCopyRight";
            // 
            // lblTrademarks
            // 
            this.lblTrademarks.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTrademarks, "lblTrademarks");
            this.lblTrademarks.Name = "lblTrademarks";
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.Name = "picIcon";
            this.picIcon.TabStop = false;
            // 
            // lblProduct
            // 
            resources.ApplyResources(this.lblProduct, "lblProduct");
            this.lblProduct.BackColor = System.Drawing.Color.Transparent;
            this.lblProduct.Name = "lblProduct";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblCaption1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDetail1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDetail2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDetail3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDetail4, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblCaption1
            // 
            resources.ApplyResources(this.lblCaption1, "lblCaption1");
            this.lblCaption1.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption1.Name = "lblCaption1";
            // 
            // lblCaption2
            // 
            resources.ApplyResources(this.lblCaption2, "lblCaption2");
            this.lblCaption2.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption2.Name = "lblCaption2";
            // 
            // lblCaption3
            // 
            resources.ApplyResources(this.lblCaption3, "lblCaption3");
            this.lblCaption3.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption3.Name = "lblCaption3";
            // 
            // lblCaption4
            // 
            resources.ApplyResources(this.lblCaption4, "lblCaption4");
            this.lblCaption4.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption4.Name = "lblCaption4";
            // 
            // lblDetail1
            // 
            resources.ApplyResources(this.lblDetail1, "lblDetail1");
            this.lblDetail1.BackColor = System.Drawing.Color.Transparent;
            this.lblDetail1.Name = "lblDetail1";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = global::qualelia.Utilities.Forms.Properties.Resources.about_background;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btOk;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lblTrademarks);
            this.Controls.Add(this.linkAgreement);
            this.Controls.Add(this.linkLicenses);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(86)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.LinkLabel linkLicenses;
        private System.Windows.Forms.LinkLabel linkAgreement;
        private System.Windows.Forms.Label lblDetail2;
        private System.Windows.Forms.Label lblDetail4;
        private System.Windows.Forms.Label lblDetail3;
        private System.Windows.Forms.Label lblCopyRight;
        private System.Windows.Forms.Label lblTrademarks;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCaption4;
        private System.Windows.Forms.Label lblCaption1;
        private System.Windows.Forms.Label lblCaption2;
        private System.Windows.Forms.Label lblCaption3;
        private System.Windows.Forms.Label lblDetail1;
    }
}
