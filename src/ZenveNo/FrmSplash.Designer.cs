using System.ComponentModel;
using DotWrapper.Components;
using System.Windows.Forms;
using DotWrapper.Utils;
using System.Globalization;
using System.Drawing;
using DotWrapper.Properties;
using System;
namespace ZenveNo
{
    public class FrmSplash : DotForm
    {
        private IContainer components;
        private PictureBoxEx imgBackground;
        private DotWrapper.Components.PictureBoxEx btnQuit;
        private DotWrapper.Components.ButtonEx btnNext;
        private ComboBox languageSelect;
        private PictureBox loadingGif;
        private RichTextBoxEx txtText;
        private DotWrapper.Components.PictureBoxEx imgPublisherLogo;
        private DotWrapper.Components.Divider divider2;
        private DotWrapper.Components.Divider divider1;
        private DotWrapper.Components.PictureBoxEx imgLogoBig;
        private RichTextBoxEx txtProductTitleSmall;

        public FrmSplash()
        {
            InitializeComponent();
            this.imgBackground.Controls.Add(this.btnQuit);
            this.languageSelect.DataSource = DotWrapper.Program.Langs;
            string systemLocale = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string defaultLang = ConfigParser.GetConfig().GetStringValue("//Config/DEFAULT_LOCALE", "") != "" ? ConfigParser.GetConfig().GetStringValue("//Config/DEFAULT_LOCALE", "") : systemLocale;
            int index = DotWrapper.Program.Langs.FindIndex((LanguageViewModel e) => e.Value == defaultLang);
            if (index != -1)
            {
                this.languageSelect.SelectedIndex = index;
            }
        }

        protected override void NextPage(object sender, EventArgs e)
        {
            this.txtText.Visible = false;
            this.btnNext.Visible = false;
            this.languageSelect.Visible = false;
            this.loadingGif.Visible = true;
            DotWrapper.Program.Init();
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        private void LanguageChanged(object sender, EventArgs e)
        {
            FormPageManager.GetManager().SetUserSelectedLocale(this.languageSelect.SelectedValue.ToString());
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
            this.loadingGif = new PictureBox();
            this.imgBackground = new PictureBoxEx();
            this.txtText = new RichTextBoxEx();
            this.languageSelect = new System.Windows.Forms.ComboBox();
            this.imgPublisherLogo = new DotWrapper.Components.PictureBoxEx();
            this.divider2 = new Divider();
            this.divider1 = new Divider();
            this.btnNext = new ButtonEx();
            this.btnQuit = new DotWrapper.Components.PictureBoxEx();
            this.imgLogoBig = new DotWrapper.Components.PictureBoxEx();
            this.txtProductTitleSmall = new RichTextBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.loadingGif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).BeginInit();
            this.SuspendLayout();
            // 
            // loadingGif
            // 
            this.loadingGif.BackColor = Color.Transparent;
            this.loadingGif.Image = Resources.LoadingGif;
            this.loadingGif.Location = new System.Drawing.Point(220, 220);
            this.loadingGif.Name = "loadingGif";
            this.loadingGif.Size = new System.Drawing.Size(160, 20);
            this.loadingGif.TabIndex = 204;
            this.loadingGif.TabStop = false;
            this.loadingGif.Visible = false;
            this.loadingGif.MouseDown += new MouseEventHandler(BackgroundMouseDown);
            // 
            // imgBackground
            // 
            this.imgBackground.BackColor = Color.Transparent;
            this.imgBackground.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgBackground.Dock = DockStyle.Fill;
            this.imgBackground.Location = new System.Drawing.Point(0, 0);
            this.imgBackground.Margin = new Padding(0);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new System.Drawing.Size(600, 460);
            this.imgBackground.TabIndex = 6;
            this.imgBackground.TabStop = false;
            this.imgBackground.MouseDown += new MouseEventHandler(BackgroundMouseDown);
            // 
            // txtText
            // 
            this.txtText.Alignment = HorizontalAlignment.Center;
            this.txtText.Anchor = AnchorStyles.Left;
            this.txtText.AutoSize = true;
            this.txtText.BorderStyle = BorderStyle.None;
            this.txtText.CausesValidation = false;
            this.txtText.Font = new System.Drawing.Font("Arial", 12F);
            this.txtText.ForeColor = Color.Black;
            this.txtText.LineSpacing = 300;
            this.txtText.Location = new System.Drawing.Point(145, 176);
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.ScrollBars = RichTextBoxScrollBars.None;
            this.txtText.Size = new System.Drawing.Size(308, 73);
            this.txtText.TabIndex = 208;
            this.txtText.Text = "To continue, please select your preferred language, and click \"NEXT\".";
            this.txtText.MouseDown += new MouseEventHandler(BackgroundMouseDown);
            // 
            // languageSelect
            // 
            this.languageSelect.BackColor = Color.White;
            this.languageSelect.DisplayMember = "Text";
            this.languageSelect.DropDownHeight = 100;
            this.languageSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageSelect.ForeColor = Color.Black;
            this.languageSelect.FormattingEnabled = true;
            this.languageSelect.IntegralHeight = false;
            this.languageSelect.Location = new System.Drawing.Point(240, 266);
            this.languageSelect.Name = "languageSelect";
            this.languageSelect.Size = new System.Drawing.Size(121, 21);
            this.languageSelect.TabIndex = 203;
            this.languageSelect.ValueMember = "Value";
            this.languageSelect.SelectedIndexChanged += new System.EventHandler(this.LanguageChanged);
            // 
            // imgPublisherLogo
            // 
            this.imgPublisherLogo.Anchor = AnchorStyles.Top;
            this.imgPublisherLogo.BackColor = Color.Transparent;
            this.imgPublisherLogo.BackgroundImageLayout = ImageLayout.Center;
            this.imgPublisherLogo.Image = Resources.Logo;
            this.imgPublisherLogo.Location = new System.Drawing.Point(12, 10);
            this.imgPublisherLogo.Name = "imgPublisherLogo";
            this.imgPublisherLogo.Rounded = false;
            this.imgPublisherLogo.Size = new System.Drawing.Size(16, 16);
            this.imgPublisherLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imgPublisherLogo.TabIndex = 212;
            this.imgPublisherLogo.TabStop = false;
            this.imgPublisherLogo.MouseDown += new MouseEventHandler(BackgroundMouseDown);
            // 
            // divider2
            // 
            this.divider2.BackColor = Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider2.Location = new System.Drawing.Point(1, 40);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 214;
            this.divider2.Text = "divider2";
            // 
            // divider1
            // 
            this.divider1.BackColor = Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider1.Location = new System.Drawing.Point(1, 400);
            this.divider1.MaximumSize = new System.Drawing.Size(274575616, 1);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(598, 1);
            this.divider1.TabIndex = 213;
            this.divider1.Text = "divider1";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top;
            this.btnNext.BorderThickness = 0;
            this.btnNext.ColorLeft = Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnNext.ColorRight = Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Arial", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnNext.ForeColor = SystemColors.ButtonFace;
            this.btnNext.Location = new System.Drawing.Point(450, 413);
            this.btnNext.Margin = new Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 30;
            this.btnNext.Size = new System.Drawing.Size(130, 36);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "NEXT";
            this.btnNext.TextUpperCase = false;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(NextPage);
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnQuit.BackColor = Color.Transparent;
            this.btnQuit.BackgroundImageLayout = ImageLayout.Center;
            this.btnQuit.Cursor = Cursors.Hand;
            this.btnQuit.Image = Resources.Close_Icon;
            this.btnQuit.Location = new System.Drawing.Point(574, 10);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Rounded = false;
            this.btnQuit.Size = new System.Drawing.Size(19, 19);
            this.btnQuit.TabIndex = 22;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(QuitButtonClick);
            // 
            // imgLogoBig
            // 
            this.imgLogoBig.Image = Resources.Logo_2;
            this.imgLogoBig.Location = new System.Drawing.Point(12, 47);
            this.imgLogoBig.Name = "imgLogoBig";
            this.imgLogoBig.Rounded = false;
            this.imgLogoBig.Size = new System.Drawing.Size(144, 61);
            this.imgLogoBig.TabIndex = 216;
            this.imgLogoBig.TabStop = false;
            // 
            // txtProductTitleSmall
            // 
            this.txtProductTitleSmall.Alignment = HorizontalAlignment.Left;
            this.txtProductTitleSmall.AutoSize = true;
            this.txtProductTitleSmall.BackColor = SystemColors.Control;
            this.txtProductTitleSmall.BorderStyle = BorderStyle.None;
            this.txtProductTitleSmall.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtProductTitleSmall.ForeColor = Color.Black;
            this.txtProductTitleSmall.LineSpacing = 225;
            this.txtProductTitleSmall.Location = new System.Drawing.Point(34, 10);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new System.Drawing.Size(300, 16);
            this.txtProductTitleSmall.TabIndex = 217;
            this.txtProductTitleSmall.Text = "Product";
            // 
            // FrmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.imgLogoBig);
            this.Controls.Add(this.imgPublisherLogo);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.languageSelect);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.loadingGif);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSplash";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Product";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.loadingGif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPublisherLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogoBig)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
