using System.Drawing;
using DotWrapper.Components;
using DotWrapper.Properties;

namespace ZenveNo
{
    public partial class FrmWelcomePage
    {
        private System.ComponentModel.IContainer components = null;
        private RichTextBoxEx txtTitle;
        private RichTextBoxEx txtProductTitle;
        private RichTextBoxEx txtProductTitleSmall;
        private RichTextBoxEx txtPrivacyPolicy;
        private RichTextBoxEx txtTermsOfUse;
        private RichTextBoxEx txtText;
        private ButtonEx btnNext;
        private PictureBoxEx imgBackground;
        private PictureBoxEx btnQuit;
        private PictureBoxEx imgProductLogo;
        private PictureBoxEx imgSuccessIcon;
        private RichTextBoxEx txtSDKLicense;
        private Divider divider1;
        private Divider divider2;
        private PictureBoxEx imgPublisherLogo;
        private PictureBoxEx imgLogoBig;

        public FrmWelcomePage()
        {
            InitializeComponent();
            imgBackground.Controls.Add(btnQuit);
            btnNext.Click += NextPage;
        }

        private void RichTextBoxContentsResized(object sender, System.EventArgs e)
        {
            var rtBox = (RichTextBoxEx)sender;
            using (var g = Graphics.FromHwnd(rtBox.Handle))
            {
                var size = g.MeasureString(rtBox.Text, rtBox.Font);
                size.Width += 10; // adjusting for perfect scaling when text centered on braces and when editing last letter
                rtBox.Size = size.ToSize();
            }
        }

        protected override void BackgroundMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, System.EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        protected override void OnShown(object sender, System.EventArgs e)
        {
            base.OnShown(sender, e);

            if (ConfigParser.GetConfig().GetStringValue("//Config/URL_PRIVACY_POLICY", "") == "")
                this.txtPrivacyPolicy.Visible = false;

            if (ConfigParser.GetConfig().GetStringValue("//Config/URL_TERMS_OF_SERVICE", "") == "")
                this.txtTermsOfUse.Visible = false;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.txtTitle = new RichTextBoxEx();
            this.txtProductTitle = new RichTextBoxEx();
            this.txtProductTitleSmall = new DotWrapper.Components.RichTextBoxEx();
            this.txtPrivacyPolicy = new DotWrapper.Components.RichTextBoxEx();
            this.txtTermsOfUse = new DotWrapper.Components.RichTextBoxEx();
            this.imgBackground = new DotWrapper.Components.PictureBoxEx();
            this.txtText = new DotWrapper.Components.RichTextBoxEx();
            this.txtSDKLicense = new DotWrapper.Components.RichTextBoxEx();
            this.imgPublisherLogo = new DotWrapper.Components.PictureBoxEx();
            this.divider2 = new DotWrapper.Components.Divider();
            this.divider1 = new DotWrapper.Components.Divider();
            this.btnQuit = new DotWrapper.Components.PictureBoxEx();
            this.imgProductLogo = new DotWrapper.Components.PictureBoxEx();
            this.btnNext = new DotWrapper.Components.ButtonEx();
            this.imgSuccessIcon = new DotWrapper.Components.PictureBoxEx();
            this.imgLogoBig = new DotWrapper.Components.PictureBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSuccessIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTitle.AutoSize = true;
            this.txtTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(207)))), ((int)(((byte)(209)))));
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitle.Font = new System.Drawing.Font("Arial", 12F);
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.LineSpacing = 300;
            this.txtTitle.Location = new System.Drawing.Point(145, 171);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtTitle.Size = new System.Drawing.Size(308, 22);
            this.txtTitle.TabIndex = 99;
            this.txtTitle.Text = "Welcome to";
            this.txtTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtProductTitle
            // 
            this.txtProductTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtProductTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtProductTitle.AutoSize = true;
            this.txtProductTitle.BackColor = System.Drawing.SystemColors.Control;
            this.txtProductTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductTitle.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.txtProductTitle.ForeColor = System.Drawing.Color.Black;
            this.txtProductTitle.LineSpacing = 500;
            this.txtProductTitle.Location = new System.Drawing.Point(95, 192);
            this.txtProductTitle.Name = "txtProductTitle";
            this.txtProductTitle.ReadOnly = true;
            this.txtProductTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtProductTitle.Size = new System.Drawing.Size(408, 82);
            this.txtProductTitle.TabIndex = 99;
            this.txtProductTitle.Text = "Product";
            this.txtProductTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtProductTitleSmall
            // 
            this.txtProductTitleSmall.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtProductTitleSmall.AutoSize = true;
            this.txtProductTitleSmall.BackColor = System.Drawing.SystemColors.Control;
            this.txtProductTitleSmall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductTitleSmall.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductTitleSmall.ForeColor = System.Drawing.Color.Black;
            this.txtProductTitleSmall.LineSpacing = 225;
            this.txtProductTitleSmall.Location = new System.Drawing.Point(32, 10);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new System.Drawing.Size(300, 16);
            this.txtProductTitleSmall.TabIndex = 101;
            this.txtProductTitleSmall.Text = "Product";
            this.txtProductTitleSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtPrivacyPolicy
            // 
            this.txtPrivacyPolicy.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtPrivacyPolicy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPrivacyPolicy.AutoSize = true;
            this.txtPrivacyPolicy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrivacyPolicy.Font = new System.Drawing.Font("Arial", 7.5F);
            this.txtPrivacyPolicy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.txtPrivacyPolicy.LineSpacing = 300;
            this.txtPrivacyPolicy.Location = new System.Drawing.Point(10, 360);
            this.txtPrivacyPolicy.Name = "txtPrivacyPolicy";
            this.txtPrivacyPolicy.ReadOnly = true;
            this.txtPrivacyPolicy.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtPrivacyPolicy.Size = new System.Drawing.Size(80, 14);
            this.txtPrivacyPolicy.TabIndex = 21;
            this.txtPrivacyPolicy.Text = "Privacy Policy";
            this.txtPrivacyPolicy.WordWrap = false;
            this.txtPrivacyPolicy.TextChanged += new System.EventHandler(this.RichTextBoxContentsResized);
            // 
            // txtTermsOfUse
            // 
            this.txtTermsOfUse.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtTermsOfUse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTermsOfUse.AutoSize = true;
            this.txtTermsOfUse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTermsOfUse.Font = new System.Drawing.Font("Arial", 7.5F);
            this.txtTermsOfUse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.txtTermsOfUse.LineSpacing = 300;
            this.txtTermsOfUse.Location = new System.Drawing.Point(10, 380);
            this.txtTermsOfUse.Name = "txtTermsOfUse";
            this.txtTermsOfUse.ReadOnly = true;
            this.txtTermsOfUse.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtTermsOfUse.Size = new System.Drawing.Size(42, 15);
            this.txtTermsOfUse.TabIndex = 20;
            this.txtTermsOfUse.Text = "EULA";
            this.txtTermsOfUse.WordWrap = false;
            this.txtTermsOfUse.TextChanged += new System.EventHandler(this.RichTextBoxContentsResized);
            // 
            // imgBackground
            // 
            this.imgBackground.BackColor = System.Drawing.Color.Transparent;
            this.imgBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBackground.Location = new System.Drawing.Point(0, 0);
            this.imgBackground.Margin = new System.Windows.Forms.Padding(0);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new System.Drawing.Size(600, 460);
            this.imgBackground.TabIndex = 6;
            this.imgBackground.TabStop = false;
            this.imgBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtText
            // 
            this.txtText.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtText.AutoSize = true;
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtText.CausesValidation = false;
            this.txtText.Font = new System.Drawing.Font("Arial", 12F);
            this.txtText.ForeColor = System.Drawing.Color.Black;
            this.txtText.LineSpacing = 300;
            this.txtText.Location = new System.Drawing.Point(124, 272);
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtText.Size = new System.Drawing.Size(350, 80);
            this.txtText.TabIndex = 102;
            this.txtText.Text = "This will download Product on your computer. Click \"Next\" to continue.";
            this.txtText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtSDKLicense
            // 
            this.txtSDKLicense.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtSDKLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSDKLicense.AutoSize = true;
            this.txtSDKLicense.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSDKLicense.Font = new System.Drawing.Font("Arial", 7.5F);
            this.txtSDKLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.txtSDKLicense.LineSpacing = 300;
            this.txtSDKLicense.Location = new System.Drawing.Point(10, 410);
            this.txtSDKLicense.Name = "txtSDKLicense";
            this.txtSDKLicense.ReadOnly = true;
            this.txtSDKLicense.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtSDKLicense.Size = new System.Drawing.Size(215, 14);
            this.txtSDKLicense.TabIndex = 205;
            this.txtSDKLicense.Text = "zenveNo License";
            this.txtSDKLicense.WordWrap = false;
            // 
            // imgPublisherLogo
            // 
            this.imgPublisherLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgPublisherLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgPublisherLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgPublisherLogo.Image = global::DotWrapper.Properties.Resources.Logo;
            this.imgPublisherLogo.Location = new System.Drawing.Point(10, 10);
            this.imgPublisherLogo.Name = "imgPublisherLogo";
            this.imgPublisherLogo.Rounded = false;
            this.imgPublisherLogo.Size = new System.Drawing.Size(16, 16);
            this.imgPublisherLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgPublisherLogo.TabIndex = 212;
            this.imgPublisherLogo.TabStop = false;
            this.imgPublisherLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // divider2
            // 
            this.divider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider2.Location = new System.Drawing.Point(1, 40);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 207;
            this.divider2.Text = "divider2";
            // 
            // divider1
            // 
            this.divider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider1.Location = new System.Drawing.Point(1, 400);
            this.divider1.MaximumSize = new System.Drawing.Size(274575616, 1);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(598, 1);
            this.divider1.TabIndex = 206;
            this.divider1.Text = "divider1";
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuit.Image = global::DotWrapper.Properties.Resources.Close_Icon;
            this.btnQuit.Location = new System.Drawing.Point(574, 10);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Rounded = false;
            this.btnQuit.Size = new System.Drawing.Size(19, 19);
            this.btnQuit.TabIndex = 22;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // imgProductLogo
            // 
            this.imgProductLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgProductLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgProductLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgProductLogo.Location = new System.Drawing.Point(284, 129);
            this.imgProductLogo.Name = "imgProductLogo";
            this.imgProductLogo.Rounded = false;
            this.imgProductLogo.Size = new System.Drawing.Size(32, 32);
            this.imgProductLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgProductLogo.TabIndex = 205;
            this.imgProductLogo.TabStop = false;
            this.imgProductLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNext.BorderThickness = 0;
            this.btnNext.ColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnNext.ColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNext.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnNext.Location = new System.Drawing.Point(450, 413);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 30;
            this.btnNext.Size = new System.Drawing.Size(130, 36);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "NEXT";
            this.btnNext.TextUpperCase = false;
            this.btnNext.UseVisualStyleBackColor = false;
            // 
            // imgSuccessIcon
            // 
            this.imgSuccessIcon.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgSuccessIcon.BackColor = System.Drawing.Color.Transparent;
            this.imgSuccessIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgSuccessIcon.Location = new System.Drawing.Point(108, 207);
            this.imgSuccessIcon.Name = "imgSuccessIcon";
            this.imgSuccessIcon.Rounded = false;
            this.imgSuccessIcon.Size = new System.Drawing.Size(46, 46);
            this.imgSuccessIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgSuccessIcon.TabIndex = 103;
            this.imgSuccessIcon.TabStop = false;
            // 
            // imgLogoBig
            // 
            this.imgLogoBig.Image = global::DotWrapper.Properties.Resources.Logo_2;
            this.imgLogoBig.Location = new System.Drawing.Point(10, 47);
            this.imgLogoBig.Name = "imgLogoBig";
            this.imgLogoBig.Rounded = false;
            this.imgLogoBig.Size = new System.Drawing.Size(144, 61);
            this.imgLogoBig.TabIndex = 217;
            this.imgLogoBig.TabStop = false;
            // 
            // FrmWelcomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.imgLogoBig);
            this.Controls.Add(this.imgPublisherLogo);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.txtPrivacyPolicy);
            this.Controls.Add(this.txtTermsOfUse);
            this.Controls.Add(this.txtSDKLicense);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.txtProductTitle);
            this.Controls.Add(this.imgProductLogo);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWelcomePage";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSuccessIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
