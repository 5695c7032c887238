using ZenveNo.UIComponents;
using DotWrapper;
using DotWrapper.Components;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DotWrapper.Properties;

namespace ZenveNo
{
    /// <summary>
    /// Error screen whose Close and quit buttons both close the installer.
    /// </summary>
    public class FrmConfigurationErrorPage : DotForm
    {
        private IContainer components;
        private RichTextBoxEx txtDescription;
        private RichTextBoxEx txtTitle;
        private ButtonEx btnClose;
        private PictureBoxEx imgBackground;
        private DotWrapper.Components.PictureBoxEx btnQuit;
        private DotWrapper.Components.PictureBoxEx imgError;
        private SimplePageIndicator simplePageIndicator;
        private Divider divider1;
        private Divider divider2;
        private DotWrapper.Components.PictureBoxEx imgPublisherLogo;
        private DotWrapper.Components.PictureBoxEx imgLogoBig;
        private RichTextBoxEx txtProductTitleSmall;

        public FrmConfigurationErrorPage()
        {
            InitializeComponent();
            // Reparents btnQuit onto imgBackground so it draws over the background picture.
            imgBackground.Controls.Add(this.btnQuit);
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // Clears the TopMost set in InitializeComponent once shown, so the page stops covering
            // other windows.
            this.TopMost = false;
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        protected override void CloseForm(object sender, FormClosingEventArgs e)
        {
            // Ignores the close unless this page is hosted in pnlContent, so an unhosted instance
            // cannot shut the installer.
            if (!DotWrapper.Program.FrmParent.pnlContent.Controls.Contains(this))
            {
                return;
            }

            // Closes the parent window before finalizing the installer with false.
            DotWrapper.Program.FrmParent.Close();
            ZenveNoManager.GetManager().FinalizeInstaller(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmConfigurationErrorPage));
            this.txtDescription = new ZenveNo.RichTextBoxEx();
            this.txtTitle = new ZenveNo.RichTextBoxEx();
            this.simplePageIndicator = new ZenveNo.UIComponents.SimplePageIndicator();
            this.imgBackground = new ZenveNo.PictureBoxEx();
            this.imgPublisherLogo = new DotWrapper.Components.PictureBoxEx();
            this.divider2 = new DotWrapper.Components.Divider();
            this.divider1 = new DotWrapper.Components.Divider();
            this.btnQuit = new DotWrapper.Components.PictureBoxEx();
            this.imgError = new DotWrapper.Components.PictureBoxEx();
            this.btnClose = new DotWrapper.Components.ButtonEx();
            this.imgLogoBig = new DotWrapper.Components.PictureBoxEx();
            this.txtProductTitleSmall = new ZenveNo.RichTextBoxEx();
            ((ISupportInitialize)(this.imgBackground)).BeginInit();
            ((ISupportInitialize)(this.imgPublisherLogo)).BeginInit();
            ((ISupportInitialize)(this.btnQuit)).BeginInit();
            ((ISupportInitialize)(this.imgError)).BeginInit();
            ((ISupportInitialize)(this.imgLogoBig)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDescription
            // 
            this.txtDescription.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtDescription.AutoSize = true;
            this.txtDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(207)))), ((int)(((byte)(209)))));
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDescription.Font = new System.Drawing.Font("Arial", 12F);
            this.txtDescription.ForeColor = System.Drawing.Color.Black;
            this.txtDescription.LineSpacing = 300;
            this.txtDescription.Location = new System.Drawing.Point(55, 277);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtDescription.Size = new System.Drawing.Size(484, 22);
            this.txtDescription.TabIndex = 99;
            this.txtDescription.Text = "Please try to download later";
            this.txtDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtTitle
            // 
            this.txtTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtTitle.AutoSize = true;
            this.txtTitle.BackColor = System.Drawing.SystemColors.Control;
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitle.Font = new System.Drawing.Font("Arial", 15.5F, System.Drawing.FontStyle.Bold);
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.LineSpacing = 350;
            this.txtTitle.Location = new System.Drawing.Point(55, 242);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtTitle.Size = new System.Drawing.Size(484, 29);
            this.txtTitle.TabIndex = 99;
            this.txtTitle.Text = "Something went wrong";
            this.txtTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // simplePageIndicator
            // 
            this.simplePageIndicator.BackColor = System.Drawing.Color.Transparent;
            this.simplePageIndicator.Location = new System.Drawing.Point(167, 0);
            this.simplePageIndicator.Name = "simplePageIndicator";
            this.simplePageIndicator.Size = new System.Drawing.Size(269, 57);
            this.simplePageIndicator.TabIndex = 200;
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
            // imgPublisherLogo
            // 
            this.imgPublisherLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgPublisherLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgPublisherLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgPublisherLogo.Image = global::DotWrapper.Properties.Resources.Logo;
            this.imgPublisherLogo.Location = new System.Drawing.Point(12, 13);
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
            this.divider2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.divider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider2.Location = new System.Drawing.Point(1, 40);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 202;
            this.divider2.Text = "divider2";
            // 
            // divider1
            // 
            this.divider1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.divider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider1.Location = new System.Drawing.Point(1, 400);
            this.divider1.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(598, 1);
            this.divider1.TabIndex = 201;
            this.divider1.Text = "divider1";
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuit.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btnQuit.Image")));
            this.btnQuit.Location = new System.Drawing.Point(574, 10);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Rounded = false;
            this.btnQuit.Size = new System.Drawing.Size(19, 19);
            this.btnQuit.TabIndex = 22;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // imgError
            // 
            this.imgError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgError.BackColor = System.Drawing.Color.Transparent;
            this.imgError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgError.Image = global::DotWrapper.Properties.Resources.Error_Gears;
            this.imgError.Location = new System.Drawing.Point(247, 146);
            this.imgError.Name = "imgError";
            this.imgError.Rounded = false;
            this.imgError.Size = new System.Drawing.Size(90, 90);
            this.imgError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgError.TabIndex = 18;
            this.imgError.TabStop = false;
            this.imgError.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClose.BorderThickness = 0;
            this.btnClose.ColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnClose.ColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClose.Location = new System.Drawing.Point(450, 413);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Radius = 30;
            this.btnClose.Size = new System.Drawing.Size(130, 36);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.TextUpperCase = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // imgLogoBig
            // 
            this.imgLogoBig.Image = global::DotWrapper.Properties.Resources.Logo_2;
            this.imgLogoBig.Location = new System.Drawing.Point(12, 47);
            this.imgLogoBig.Name = "imgLogoBig";
            this.imgLogoBig.Rounded = false;
            this.imgLogoBig.Size = new System.Drawing.Size(144, 61);
            this.imgLogoBig.TabIndex = 218;
            this.imgLogoBig.TabStop = false;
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
            this.txtProductTitleSmall.Location = new System.Drawing.Point(37, 13);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new System.Drawing.Size(300, 16);
            this.txtProductTitleSmall.TabIndex = 219;
            this.txtProductTitleSmall.Text = "Product";
            // 
            // FrmConfigurationErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.imgLogoBig);
            this.Controls.Add(this.imgPublisherLogo);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.imgError);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmConfigurationErrorPage";
            this.Text = "Publisher";
            this.TopMost = true;
            ((ISupportInitialize)(this.imgBackground)).EndInit();
            ((ISupportInitialize)(this.imgPublisherLogo)).EndInit();
            ((ISupportInitialize)(this.btnQuit)).EndInit();
            ((ISupportInitialize)(this.imgError)).EndInit();
            ((ISupportInitialize)(this.imgLogoBig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
