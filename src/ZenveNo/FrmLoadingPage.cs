/*
 * Shows a borderless 600x420 waiting page with a loading image, a small logo, a product title and
 * a quit button. Its mouse-down and quit handlers only pass through to DotForm, so dragging and
 * quitting behave as the base class defines.
 */
using System;
using System.Windows.Forms;
using DotWrapper;
using DotWrapper.Components;
using System.Drawing;
using System.Resources;
using ZenveNo.UIComponents;

namespace ZenveNo
{
    public class FrmLoadingPage : DotForm
    {
        private System.ComponentModel.IContainer components;

        private RichTextBoxEx txtProductTitleSmall;
        private PictureBoxEx imgBackground;
        private PictureBoxEx btnQuit;
        private PictureBoxEx imgLoading;
        private PictureBoxEx imgProductLogoSmall;
        private SimplePageIndicator simplePageIndicator;

        public FrmLoadingPage()
        {
            InitializeComponent();
            // Reparents the quit button onto the docked background picture, so its transparent
            // BackColor shows that picture.
            this.imgBackground.Controls.Add(this.btnQuit);
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoadingPage));
            this.txtProductTitleSmall = new RichTextBoxEx();
            this.simplePageIndicator = new ZenveNo.UIComponents.SimplePageIndicator();
            this.imgProductLogoSmall = new DotWrapper.Components.PictureBoxEx();
            this.btnQuit = new DotWrapper.Components.PictureBoxEx();
            this.imgLoading = new DotWrapper.Components.PictureBoxEx();
            this.imgBackground = new PictureBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogoSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // txtProductTitleSmall
            // 
            this.txtProductTitleSmall.Alignment = HorizontalAlignment.Left;
            this.txtProductTitleSmall.AutoSize = true;
            this.txtProductTitleSmall.BackColor = System.Drawing.SystemColors.Control;
            this.txtProductTitleSmall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductTitleSmall.Font = new System.Drawing.Font("Arial", 7.5F);
            this.txtProductTitleSmall.ForeColor = System.Drawing.SystemColors.Window;
            this.txtProductTitleSmall.Location = new System.Drawing.Point(35, 12);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new System.Drawing.Size(198, 16);
            this.txtProductTitleSmall.TabIndex = 101;
            this.txtProductTitleSmall.Text = "Product";
            this.txtProductTitleSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // simplePageIndicator
            // 
            this.simplePageIndicator.BackColor = System.Drawing.Color.Transparent;
            this.simplePageIndicator.Location = new System.Drawing.Point(167, 0);
            this.simplePageIndicator.Name = "simplePageIndicator";
            this.simplePageIndicator.Size = new System.Drawing.Size(269, 57);
            this.simplePageIndicator.TabIndex = 200;
            // 
            // imgProductLogoSmall
            // 
            this.imgProductLogoSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.imgProductLogoSmall.BackColor = System.Drawing.Color.FromArgb(25, 27, 49);
            this.imgProductLogoSmall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgProductLogoSmall.Image = global::DotWrapper.Properties.Resources.Logo;
            this.imgProductLogoSmall.Location = new System.Drawing.Point(10, 10);
            this.imgProductLogoSmall.Name = "imgProductLogoSmall";
            this.imgProductLogoSmall.Rounded = true;
            this.imgProductLogoSmall.Size = new System.Drawing.Size(16, 16);
            this.imgProductLogoSmall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgProductLogoSmall.TabIndex = 100;
            this.imgProductLogoSmall.TabStop = false;
            this.imgProductLogoSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuit.Image = ((System.Drawing.Image)(resources.GetObject("btnQuit.Image")));
            this.btnQuit.Location = new System.Drawing.Point(574, 10);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Rounded = false;
            this.btnQuit.Size = new System.Drawing.Size(16, 16);
            this.btnQuit.TabIndex = 22;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // imgLoading
            // 
            this.imgLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.imgLoading.BackColor = System.Drawing.Color.FromArgb(25, 27, 49);
            this.imgLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgLoading.Image = DotWrapper.Properties.Resources.Loading;
            this.imgLoading.Location = new System.Drawing.Point(189, 99);
            this.imgLoading.Name = "imgLoading";
            this.imgLoading.Rounded = true;
            this.imgLoading.Size = new System.Drawing.Size(222, 222);
            this.imgLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgLoading.TabIndex = 18;
            this.imgLoading.TabStop = false;
            this.imgLoading.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgBackground
            // 
            this.imgBackground.BackColor = Color.Transparent;
            this.imgBackground.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBackground.Location = new Point(0, 0);
            this.imgBackground.Margin = new Padding(0);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new Size(600, 420);
            this.imgBackground.TabIndex = 6;
            this.imgBackground.TabStop = false;
            this.imgBackground.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // FrmLoadingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.imgProductLogoSmall);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.imgLoading);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmLoadingPage";
            this.Text = "Product";
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogoSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
