using System;
using System.Drawing;
using System.Windows.Forms;
using DotWrapper.Components;
using DotWrapper.Properties;

namespace ZenveNo
{
    public class FrmProgressPage : DotForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ButtonEx btnRetry;
        private ButtonEx btnNext;
        private PictureBoxEx imgBackground;
        private ProgressBarEx pbProgressBar;
        private RichTextBoxEx lblProgressStatus;
        private RichTextBoxEx txtProductTitleSmall;
        private PictureBoxEx imgProductLogo;
        private PictureBoxEx btnQuit;
        private Divider divider1;
        private Divider divider2;
        private PictureBoxEx imgPublisherLogo;
        private PictureBoxEx imgSuccessIcon;
        private RichTextBoxEx txtTitle;
        private PictureBoxEx imgLogoBig;

        public FrmProgressPage()
        {
            InitializeComponent();
            imgBackground.Controls.Add(btnQuit);
            ProgressBarUpdater.OnProgressUpdate += HandleProgressUpdate;
        }

        public delegate bool InstallerEventHandler(object sender, EventArgs e);
        public static void HandleProgressUpdate(ProgressEventArgs progressEventArgs)
        {
            if (progressEventArgs.state == ProgressState.DONE)
            {
                FormPageManager.GetManager().LoadFormName("finishPage");
            }
        }

        private void RetryButtonClick(object sender, EventArgs e)
        {
            ProgressBarUpdater.RetryClicked();
            FormPageManager.GetManager().LoadFormName("progressPage");
        }

        protected override void CloseForm(object sender, FormClosingEventArgs e)
        {
            if (!DotWrapper.Program.FrmParent.pnlContent.Controls.Contains(this))
            {
                return;
            }
            string message = ConfigParser.GetConfig().GetStringValue("//Locale/MSG_EXIT", "");
            if (pbProgressBar.Value < 100)
            {
                message = ConfigParser.GetConfig().GetStringValue("//Locale/PROGRESS_QUIT", "");
            }

            var result = MessageBox.Show(message, "Warning",
                                         MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                DotWrapper.Program.FrmParent.Close();
                ZenveNoManager.GetManager().FinalizeInstaller(false);
            }
            else if (result == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        protected override void OnShown(object sender, EventArgs e)
        {
	    base.OnShown(sender, e);
            ProgressBarUpdater.SetComponents(pbProgressBar, pbProgressBar, lblProgressStatus, btnRetry, btnNext);
            TopMost = false;
            ZenveNoManager.GetManager().Activate();
            DotWrapper.Utils.CustomUtils.FirePixel();
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        protected override void NextPage(object sender, EventArgs e)
        {
            base.NextPage(sender, e);
        }

        /// <summary>
        /// Clean up all the resources that are being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbProgressBar = new DotWrapper.Components.ProgressBarEx();
            this.imgBackground = new DotWrapper.Components.PictureBoxEx();
            this.btnRetry = new DotWrapper.Components.ButtonEx();
            this.btnNext = new DotWrapper.Components.ButtonEx();
            this.lblProgressStatus = new RichTextBoxEx();
            this.txtProductTitleSmall = new RichTextBoxEx();
            this.imgProductLogo = new DotWrapper.Components.PictureBoxEx();
            this.btnQuit = new DotWrapper.Components.PictureBoxEx();
            this.divider1 = new DotWrapper.Components.Divider();
            this.divider2 = new DotWrapper.Components.Divider();
            this.imgPublisherLogo = new DotWrapper.Components.PictureBoxEx();
            this.imgSuccessIcon = new DotWrapper.Components.PictureBoxEx();
            this.txtTitle = new RichTextBoxEx();
            this.imgLogoBig = new DotWrapper.Components.PictureBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSuccessIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).BeginInit();
            this.SuspendLayout();
            // 
            // pbProgressBar
            // 
            this.pbProgressBar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right));
            this.pbProgressBar.BackColor = System.Drawing.Color.White;
            this.pbProgressBar.BorderThickness = 0;
            this.pbProgressBar.ChunksWidth = 100;
            this.pbProgressBar.ColorLeft = System.Drawing.Color.FromArgb(97, 167, 255);
            this.pbProgressBar.ColorRight = System.Drawing.Color.FromArgb(97, 167, 255);
            this.pbProgressBar.ForeColor = System.Drawing.Color.White;
            this.pbProgressBar.Location = new System.Drawing.Point(20, 425);
            this.pbProgressBar.Name = "pbProgressBar";
            this.pbProgressBar.Radius = 10;
            this.pbProgressBar.Size = new System.Drawing.Size(550, 20);
            this.pbProgressBar.TabIndex = 9;
            this.pbProgressBar.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgBackground
            // 
            this.imgBackground.BackColor = System.Drawing.Color.Transparent;
            this.imgBackground.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgBackground.Dock = DockStyle.Fill;
            this.imgBackground.Location = new System.Drawing.Point(0, 0);
            this.imgBackground.Margin = new Padding(0);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Rounded = false;
            this.imgBackground.Size = new System.Drawing.Size(600, 460);
            this.imgBackground.TabIndex = 6;
            this.imgBackground.TabStop = false;
            this.imgBackground.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnRetry
            // 
            this.btnRetry.Anchor = AnchorStyles.Top;
            this.btnRetry.BorderThickness = 0;
            this.btnRetry.ColorLeft = System.Drawing.Color.FromArgb(0, 182, 255);
            this.btnRetry.ColorRight = System.Drawing.Color.FromArgb(0, 88, 206);
            this.btnRetry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetry.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRetry.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnRetry.Location = new System.Drawing.Point(20, 364);
            this.btnRetry.Margin = new Padding(0);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Radius = 10;
            this.btnRetry.Size = new System.Drawing.Size(104, 36);
            this.btnRetry.TabIndex = 11;
            this.btnRetry.Text = "RETRY";
            this.btnRetry.TextUpperCase = false;
            this.btnRetry.UseVisualStyleBackColor = false;
            this.btnRetry.Visible = false;
            this.btnRetry.Click += new EventHandler(this.RetryButtonClick);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top;
            this.btnNext.BorderThickness = 0;
            this.btnNext.ColorLeft = System.Drawing.Color.FromArgb(97, 167, 255);
            this.btnNext.ColorRight = System.Drawing.Color.FromArgb(97, 167, 255);
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNext.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnNext.Location = new System.Drawing.Point(450, 413);
            this.btnNext.Margin = new Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 30;
            this.btnNext.Size = new System.Drawing.Size(130, 36);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "NEXT";
            this.btnNext.TextUpperCase = false;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Visible = false;
            this.btnNext.Click += new EventHandler(this.NextPage);
            // 
            // lblProgressStatus
            //
            this.lblProgressStatus.Alignment = HorizontalAlignment.Center;
            this.lblProgressStatus.Anchor = AnchorStyles.Top;
            this.lblProgressStatus.AutoSize = true;
            this.lblProgressStatus.BackColor = Color.FromArgb(206, 207, 209);
            this.lblProgressStatus.BorderStyle = BorderStyle.None;
            this.lblProgressStatus.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressStatus.ForeColor = Color.Black;
            this.lblProgressStatus.LineSpacing = 300;
            this.lblProgressStatus.Location = new Point(151, 230);
            this.lblProgressStatus.Name = "lblProgressStatus";
            this.lblProgressStatus.ReadOnly = true;
            this.lblProgressStatus.ScrollBars = RichTextBoxScrollBars.None;
            this.lblProgressStatus.Size = new Size(315, 71);
            this.lblProgressStatus.TabIndex = 105;
            this.lblProgressStatus.Text = "Downloading Product, sit back and relax";
            this.lblProgressStatus.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            //
            // txtProductTitleSmall
            //
            this.txtProductTitleSmall.Alignment = HorizontalAlignment.Left;
            this.txtProductTitleSmall.AutoSize = true;
            this.txtProductTitleSmall.BackColor = SystemColors.Control;
            this.txtProductTitleSmall.BorderStyle = BorderStyle.None;
            this.txtProductTitleSmall.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtProductTitleSmall.ForeColor = Color.Black;
            this.txtProductTitleSmall.LineSpacing = 225;
            this.txtProductTitleSmall.Location = new Point(35, 12);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new Size(300, 16);
            this.txtProductTitleSmall.TabIndex = 203;
            this.txtProductTitleSmall.Text = "Product";
            this.txtProductTitleSmall.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgProductLogo
            // 
            this.imgProductLogo.Anchor = AnchorStyles.Top;
            this.imgProductLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgProductLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgProductLogo.Location = new System.Drawing.Point(284, 134);
            this.imgProductLogo.Name = "imgProductLogo";
            this.imgProductLogo.Rounded = false;
            this.imgProductLogo.Size = new System.Drawing.Size(32, 32);
            this.imgProductLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imgProductLogo.TabIndex = 204;
            this.imgProductLogo.TabStop = false;
            this.imgProductLogo.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnQuit
            //
            this.btnQuit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.BackgroundImageLayout = ImageLayout.Center;
            this.btnQuit.Cursor = Cursors.Hand;
            this.btnQuit.Image = Resources.Close_Icon;
            this.btnQuit.Location = new Point(564, 10);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Rounded = false;
            this.btnQuit.Size = new Size(19, 19);
            this.btnQuit.TabIndex = 205;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new EventHandler(this.QuitButtonClick);
            // 
            // divider1
            //
            this.divider1.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.divider1.BackColor = Color.FromArgb(229, 229, 229);
            this.divider1.Location = new System.Drawing.Point(1, 400);
            this.divider1.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(598, 1);
            this.divider1.TabIndex = 207;
            this.divider1.Text = "divider1";
            // 
            // divider2
            // 
            this.divider2.BackColor = Color.FromArgb(229, 229, 229);
            this.divider2.Location = new System.Drawing.Point(1, 40);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 208;
            this.divider2.Text = "divider2";
            // 
            // imgPublisherLogo
            //
            this.imgPublisherLogo.Anchor = AnchorStyles.Top;
            this.imgPublisherLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgPublisherLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgPublisherLogo.Image = Resources.Logo;
            this.imgPublisherLogo.Location = new System.Drawing.Point(12, 10);
            this.imgPublisherLogo.Name = "imgPublisherLogo";
            this.imgPublisherLogo.Rounded = false;
            this.imgPublisherLogo.Size = new System.Drawing.Size(16, 16);
            this.imgPublisherLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imgPublisherLogo.TabIndex = 212;
            this.imgPublisherLogo.TabStop = false;
            this.imgPublisherLogo.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgSuccessIcon
            // 
            this.imgSuccessIcon.Image = Resources.Success_Icon_Gray;
            this.imgSuccessIcon.Location = new System.Drawing.Point(292, 185);
            this.imgSuccessIcon.Name = "imgSuccessIcon";
            this.imgSuccessIcon.Rounded = false;
            this.imgSuccessIcon.Size = new System.Drawing.Size(16, 16);
            this.imgSuccessIcon.TabIndex = 211;
            this.imgSuccessIcon.TabStop = false;
            // 
            // txtTitle
            //
            this.txtTitle.Alignment = HorizontalAlignment.Center;
            this.txtTitle.Anchor = AnchorStyles.Top;
            this.txtTitle.AutoSize = true;
            this.txtTitle.BackColor = Color.White;
            this.txtTitle.BorderStyle = BorderStyle.None;
            this.txtTitle.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtTitle.ForeColor = Color.Black;
            this.txtTitle.LineSpacing = 300;
            this.txtTitle.Location = new Point(225, 205);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.ScrollBars = RichTextBoxScrollBars.None;
            this.txtTitle.Size = new Size(150, 22);
            this.txtTitle.TabIndex = 105;
            this.txtTitle.Text = "Downloading";
            this.txtTitle.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgLogoBig
            // 
            this.imgLogoBig.Image = Resources.Logo_2;
            this.imgLogoBig.Location = new System.Drawing.Point(12, 47);
            this.imgLogoBig.Name = "imgLogoBig";
            this.imgLogoBig.Rounded = false;
            this.imgLogoBig.Size = new System.Drawing.Size(144, 61);
            this.imgLogoBig.TabIndex = 217;
            this.imgLogoBig.TabStop = false;
            // 
            // FrmProgressPage
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.imgLogoBig);
            this.Controls.Add(this.imgSuccessIcon);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.imgPublisherLogo);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.imgProductLogo);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.lblProgressStatus);
            this.Controls.Add(this.pbProgressBar);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmProgressPage";
            this.Text = "VLC Player";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProductLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSuccessIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
