/*
 * Runs the wizard's final page, where the user picks one of two radio-button actions and an
 * optional product-site checkbox, then presses FINISH. The checked radio button's Name is kept in
 * action, and the checkbox state is kept in openProductSite. FinishButtonClick reads both of
 * these, calls FinalizeInstaller, may start Explorer or open a URL, and then closes
 * Program.FrmParent. OnShown hides the checkbox and clears openProductSite when no product URL is
 * configured.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotWrapper;
using DotWrapper.Components;
using DotWrapper.Utils;

namespace ZenveNo
{
    public class FrmFinishPage : DotForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox imgBackground;
        private RichTextBoxEx txtText;
        private RichTextBoxEx txtProductTitleSmall;
        private PictureBoxEx btnQuit;
        private PictureBoxEx imgProductLogo;
        private ButtonEx btnFinish;
        private RichTextBoxEx txtTitle;
        private Divider divider2;
        private Divider divider3;
        private PictureBoxEx imgPublisherLogo;
        private RadioButton txtLaunch;
        private RadioButton txtOpenFolder;
        private CheckBoxEx txtOpenProductSite;
        private PictureBoxEx imgLogoBig;
        /// <summary>
        /// Holds the Name of the checked radio button. It starts as txtLaunch to match that
        /// button's designer-set Checked state, and FinishButtonClick compares it against the
        /// literal control names.
        /// </summary>
        private string action = "txtLaunch";
        /// <summary>
        /// Starts true to match the checkbox's initial Checked state.
        /// </summary>
        private bool openProductSite = true;

        public FrmFinishPage()
        {
            InitializeComponent();

            CommunicationUtils.SendFeedback(2);

            // Makes the quit button a child of the docked background picture, so its transparent
            // BackColor shows that picture. Adding it here also removes it from the form's own
            // Controls.
            this.imgBackground.Controls.Add(this.btnQuit);
        }

        private void FinishButtonClick(object sender, EventArgs e)
        {
            // Only the two known names trigger an action; any other value goes straight to the
            // product-site step.
            if (action == "txtLaunch")
            {
                ZenveNoManager.GetManager().FinalizeInstaller(true);
            }
            else if (action == "txtOpenFolder")
            {
                ZenveNoManager.GetManager().FinalizeInstaller(false);

                string fileName = ConfigParser.GetConfig().GetStringValue("//Config/PRODUCT_FILE_NAME", "");
 
                string downloadsFolder = KnownFolders.GetPath(KnownFolder.Downloads);
                string path = Path.Combine(downloadsFolder, fileName);
                // Explorer's /select switch opens the folder with the file highlighted. The path
                // is quoted so that spaces in it survive.
                var argument = "/select, \"" + path + "\"";

                // Any failure while starting Explorer is swallowed, so the product-site step and
                // the close still run.
                try
                {
                    if (File.Exists(path))
                    {
                        Process.Start("explorer.exe", argument);
                    }
                    else
                    {
                        // An empty PRODUCT_FILE_NAME makes path equal the Downloads folder itself,
                        // which File.Exists reports as false, so that case also lands here.
                        Process.Start(KnownFolders.GetPath(KnownFolder.Downloads));
                    }
                }
                catch
                {
                    
                }
            }

            if (openProductSite)
            {
                string uri = ConfigParser.GetConfig().GetStringValue("//Config/URL_PRODUCT_SITE", "");
                if (!string.IsNullOrEmpty(uri))
                {
                    Process.Start(uri);
                }
            }

            Program.FrmParent.Close();
        }

        protected override void CloseForm(object sender, FormClosingEventArgs e)
        {
            // Ignores closing events while this page is not the one hosted in the parent's content
            // panel.
            if (!Program.FrmParent.pnlContent.Controls.Contains(this))
            {
                return;
            }

            Program.FrmParent.Close();
            ZenveNoManager.GetManager().FinalizeInstaller(false);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            
            this.txtOpenProductSite.Text = ConfigParser.GetConfig().GetStringValue("//Locale/OPEN_PRODUCT_SITE_CHECKBOX", "");

            if (string.IsNullOrEmpty(ConfigParser.GetConfig().GetStringValue("//Config/URL_PRODUCT_SITE", "")))
            {
                this.txtOpenProductSite.Visible = false;
                this.openProductSite = false;
            }

            // Clears the designer-set TopMost after the page is shown.
            this.TopMost = false;
        }

        private void RadioButtonChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            // A sender whose Name already equals action is ignored, so events from the button that
            // is already selected change nothing.
            if (this.action != radioButton.Name)
            {
                // Finds the previously selected button by its stored Name anywhere in the form's
                // control tree and unchecks it explicitly.
                var previousButton = this.Controls.Find(this.action, true).FirstOrDefault() as RadioButton;
                previousButton.Checked = false;
                
                this.action = radioButton.Name;
            }
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        private void CheckboxChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into openProductSite, which FinishButtonClick reads.
            this.openProductSite = (sender as CheckBoxEx).Checked;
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
            this.txtText = new RichTextBoxEx();
            this.txtProductTitleSmall = new RichTextBoxEx();
            this.txtTitle = new RichTextBoxEx();
            this.imgBackground = new System.Windows.Forms.PictureBox();
            this.txtLaunch = new System.Windows.Forms.RadioButton();
            this.txtOpenFolder = new System.Windows.Forms.RadioButton();
            this.imgPublisherLogo = new DotWrapper.Components.PictureBoxEx();
            this.divider3 = new DotWrapper.Components.Divider();
            this.divider2 = new DotWrapper.Components.Divider();
            this.btnQuit = new DotWrapper.Components.PictureBoxEx();
            this.imgProductLogo = new DotWrapper.Components.PictureBoxEx();
            this.btnFinish = new DotWrapper.Components.ButtonEx();
            this.txtOpenProductSite = new DotWrapper.Components.CheckBoxEx();
            this.imgLogoBig = new DotWrapper.Components.PictureBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).BeginInit();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Alignment = HorizontalAlignment.Center;
            this.txtText.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtText.AutoSize = true;
            this.txtText.BackColor = System.Drawing.SystemColors.Control;
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtText.ForeColor = System.Drawing.Color.Black;
            this.txtText.LineSpacing = 300;
            this.txtText.Location = new System.Drawing.Point(75, 235);
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtText.Size = new System.Drawing.Size(450, 69);
            this.txtText.TabIndex = 110;
            this.txtText.Text = "To install the software on your machine, click \"Launch\"\nClick the \"FINISH\" butt" +
                "on to exit the Setup Wizard.";
            this.txtText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtProductTitleSmall
            // 
            this.txtProductTitleSmall.Alignment = HorizontalAlignment.Left;
            this.txtProductTitleSmall.AutoSize = true;
            this.txtProductTitleSmall.BackColor = System.Drawing.SystemColors.Control;
            this.txtProductTitleSmall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProductTitleSmall.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductTitleSmall.ForeColor = Color.Black;
            this.txtProductTitleSmall.LineSpacing = 225;
            this.txtProductTitleSmall.Location = new System.Drawing.Point(35, 12);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new System.Drawing.Size(300, 16);
            this.txtProductTitleSmall.TabIndex = 109;
            this.txtProductTitleSmall.Text = "Product";
            this.txtProductTitleSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtTitle
            // 
            this.txtTitle.Alignment = HorizontalAlignment.Center;
            this.txtTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtTitle.AutoSize = true;
            this.txtTitle.BackColor = System.Drawing.Color.FromArgb(206, 207, 209);
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.LineSpacing = 300;
            this.txtTitle.Location = new System.Drawing.Point(100, 174);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtTitle.Size = new System.Drawing.Size(400, 55);
            this.txtTitle.TabIndex = 107;
            this.txtTitle.Text = "Thank you.\nYou have successfully downloaded Product.";
            this.txtTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgBackground
            // 
            this.imgBackground.BackColor = Color.Transparent;
            this.imgBackground.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBackground.Location = new Point(0, 0);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new Size(600, 460);
            this.imgBackground.TabIndex = 11;
            this.imgBackground.TabStop = false;
            this.imgBackground.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtLaunch
            // 
            this.txtLaunch.AutoSize = true;
            this.txtLaunch.Checked = true;
            this.txtLaunch.Location = new System.Drawing.Point(212, 314);
            this.txtLaunch.Name = "txtLaunch";
            this.txtLaunch.Size = new System.Drawing.Size(61, 17);
            this.txtLaunch.TabIndex = 223;
            this.txtLaunch.TabStop = true;
            this.txtLaunch.Text = "Launch";
            this.txtLaunch.UseVisualStyleBackColor = true;
            this.txtLaunch.CheckedChanged += new System.EventHandler(this.RadioButtonChanged);
            // 
            // txtOpenFolder
            // 
            this.txtOpenFolder.AutoSize = true;
            this.txtOpenFolder.Location = new System.Drawing.Point(308, 314);
            this.txtOpenFolder.Name = "txtOpenFolder";
            this.txtOpenFolder.Size = new System.Drawing.Size(83, 17);
            this.txtOpenFolder.TabIndex = 224;
            this.txtOpenFolder.TabStop = true;
            this.txtOpenFolder.Text = "Open Folder";
            this.txtOpenFolder.UseVisualStyleBackColor = true;
            this.txtOpenFolder.CheckedChanged += new System.EventHandler(this.RadioButtonChanged);
            // 
            // imgPublisherLogo
            // 
            this.imgPublisherLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.imgPublisherLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgPublisherLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgPublisherLogo.Image = global::DotWrapper.Properties.Resources.Logo;
            this.imgPublisherLogo.Location = new System.Drawing.Point(13, 10);
            this.imgPublisherLogo.Name = "imgPublisherLogo";
            this.imgPublisherLogo.Rounded = false;
            this.imgPublisherLogo.Size = new System.Drawing.Size(16, 16);
            this.imgPublisherLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgPublisherLogo.TabIndex = 212;
            this.imgPublisherLogo.TabStop = false;
            this.imgPublisherLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // divider3
            // 
            this.divider3.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.divider3.Location = new System.Drawing.Point(1, 400);
            this.divider3.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider3.Name = "divider3";
            this.divider3.Size = new System.Drawing.Size(598, 1);
            this.divider3.TabIndex = 220;
            this.divider3.Text = "divider3";
            // 
            // divider2
            // 
            this.divider2.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.divider2.Location = new System.Drawing.Point(1, 40);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 218;
            this.divider2.Text = "divider2";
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
            this.btnQuit.TabIndex = 106;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // imgProductLogo
            // 
            this.imgProductLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.imgProductLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgProductLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgProductLogo.Location = new System.Drawing.Point(284, 124);
            this.imgProductLogo.Name = "imgProductLogo";
            this.imgProductLogo.Rounded = false;
            this.imgProductLogo.Size = new System.Drawing.Size(32, 32);
            this.imgProductLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgProductLogo.TabIndex = 105;
            this.imgProductLogo.TabStop = false;
            this.imgProductLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnFinish.BorderThickness = 0F;
            this.btnFinish.ColorLeft = System.Drawing.Color.FromArgb(97, 167, 255);
            this.btnFinish.ColorRight = System.Drawing.Color.FromArgb(97, 167, 255);
            this.btnFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFinish.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnFinish.Location = new System.Drawing.Point(450, 413);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(0);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Radius = 30;
            this.btnFinish.Size = new System.Drawing.Size(130, 36);
            this.btnFinish.TabIndex = 104;
            this.btnFinish.Text = "FINISH";
            this.btnFinish.TextUpperCase = false;
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.FinishButtonClick);
            // 
            // txtOpenProductSite
            // 
            this.txtOpenProductSite.AutoSize = true;
            this.txtOpenProductSite.BackColor = System.Drawing.Color.Transparent;
            this.txtOpenProductSite.Checked = true;
            this.txtOpenProductSite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.txtOpenProductSite.Location = new System.Drawing.Point(212, 346);
            this.txtOpenProductSite.Name = "txtOpenProductSite";
            this.txtOpenProductSite.Size = new System.Drawing.Size(15, 14);
            this.txtOpenProductSite.TabIndex = 225;
            this.txtOpenProductSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.txtOpenProductSite.UseVisualStyleBackColor = false;
            this.txtOpenProductSite.CheckedChanged += new System.EventHandler(this.CheckboxChanged);
            // 
            // imgLogoBig
            // 
            this.imgLogoBig.Image = global::DotWrapper.Properties.Resources.Logo_2;
            this.imgLogoBig.Location = new System.Drawing.Point(12, 47);
            this.imgLogoBig.Name = "imgLogoBig";
            this.imgLogoBig.Rounded = false;
            this.imgLogoBig.Size = new System.Drawing.Size(144, 61);
            this.imgLogoBig.TabIndex = 226;
            this.imgLogoBig.TabStop = false;
            // 
            // FrmFinishPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.imgLogoBig);
            this.Controls.Add(this.txtOpenProductSite);
            this.Controls.Add(this.imgPublisherLogo);
            this.Controls.Add(this.divider3);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.imgProductLogo);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtLaunch);
            this.Controls.Add(this.txtOpenFolder);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmFinishPage";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
