using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotWrapper.Components;
using DotWrapper.Properties;
using ZenveNo;
using PictureBoxEx = DotWrapper.Components.PictureBoxEx;
using RichTextBoxEx = DotWrapper.Components.RichTextBoxEx;

namespace DotWrapper
{
    /// <summary>
    /// Offers the optional products, one layout at a time; accept keeps the product, decline
    /// skips it, and after the last layout the wizard goes on.
    /// </summary>
    public class FrmOptionalPage : DotForm
    {
        private System.ComponentModel.IContainer components = null;
        private RichTextBoxEx txtTitle;
        private RichTextBoxEx txtDescription;
        private RichTextBoxEx txtProductTitleSmall;
        private ButtonEx btnNext;
        private ButtonEx btnDecline;
        private PictureBoxEx imgBackground;
        private PictureBoxEx btnQuit;
        private PictureBoxEx imgPublisherLogo;
        private PictureBoxEx imgLogoBig;
        private Divider divider1;
        private Divider divider2;
        private ProductLayoutManager layoutManager;
        private int layoutIndex;

        public FrmOptionalPage()
        {
            InitializeComponent();
            imgBackground.Controls.Add(btnQuit);
        }

        internal void SetProductLayouts(ZenveNo.ProductLayoutManager productLayoutManager)
        {
            layoutManager = productLayoutManager;
            ShowLayout(0);
        }

        private void ShowLayout(int index)
        {
            layoutIndex = index;
            if (index >= layoutManager.PageDesigns.Count)
            {
                FormPageManager.GetManager().LoadNextForm();
                return;
            }
            PageDesign design = layoutManager.PageDesigns[index];
            foreach (var text in design.ControlsLayouts)
            {
                foreach (Control control in this.Controls.Find(text.Key, true))
                {
                    control.Text = ConfigParser.GetConfig().ResolveText(text.Value);
                }
            }
            layoutManager.LayoutShown(design);
        }

        private void AcceptButtonClick(object sender, EventArgs e)
        {
            ZenveNoManager.GetManager().packageManager.Packages[layoutManager.PageDesigns[layoutIndex].PageName].accepted = true;
            ShowLayout(layoutIndex + 1);
        }

        private void DeclineButtonClick(object sender, EventArgs e)
        {
            ZenveNoManager.GetManager().packageManager.Packages[layoutManager.PageDesigns[layoutIndex].PageName].SetState(InstallationPackage.State.Skipped);
            ShowLayout(layoutIndex + 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtTitle = new RichTextBoxEx();
            this.txtDescription = new RichTextBoxEx();
            this.txtProductTitleSmall = new RichTextBoxEx();
            this.btnNext = new ButtonEx();
            this.btnDecline = new ButtonEx();
            this.imgBackground = new PictureBoxEx();
            this.btnQuit = new PictureBoxEx();
            this.imgPublisherLogo = new PictureBoxEx();
            this.imgLogoBig = new PictureBoxEx();
            this.divider1 = new Divider();
            this.divider2 = new Divider();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Alignment = HorizontalAlignment.Center;
            this.txtTitle.BackColor = Color.White;
            this.txtTitle.BorderStyle = BorderStyle.None;
            this.txtTitle.Font = new Font("Arial", 15.5F, FontStyle.Bold);
            this.txtTitle.Location = new Point(55, 150);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.ScrollBars = RichTextBoxScrollBars.None;
            this.txtTitle.Size = new Size(490, 30);
            this.txtTitle.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtDescription
            // 
            this.txtDescription.Alignment = HorizontalAlignment.Center;
            this.txtDescription.BackColor = Color.White;
            this.txtDescription.BorderStyle = BorderStyle.None;
            this.txtDescription.Font = new Font("Arial", 12F);
            this.txtDescription.Location = new Point(55, 200);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = RichTextBoxScrollBars.None;
            this.txtDescription.Size = new Size(490, 120);
            this.txtDescription.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // txtProductTitleSmall
            // 
            this.txtProductTitleSmall.Alignment = HorizontalAlignment.Left;
            this.txtProductTitleSmall.BackColor = SystemColors.Control;
            this.txtProductTitleSmall.BorderStyle = BorderStyle.None;
            this.txtProductTitleSmall.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.txtProductTitleSmall.Location = new Point(34, 10);
            this.txtProductTitleSmall.Name = "txtProductTitleSmall";
            this.txtProductTitleSmall.ReadOnly = true;
            this.txtProductTitleSmall.ScrollBars = RichTextBoxScrollBars.None;
            this.txtProductTitleSmall.Size = new Size(300, 16);
            this.txtProductTitleSmall.Text = "Product";
            // 
            // btnNext
            // 
            this.btnNext.ColorLeft = Color.FromArgb(97, 167, 255);
            this.btnNext.ColorRight = Color.FromArgb(97, 167, 255);
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Font = new Font("Arial", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnNext.ForeColor = SystemColors.ButtonFace;
            this.btnNext.Location = new Point(450, 413);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 30;
            this.btnNext.Size = new Size(130, 36);
            this.btnNext.Text = "ACCEPT";
            this.btnNext.Click += new EventHandler(this.AcceptButtonClick);
            // 
            // btnDecline
            // 
            this.btnDecline.ColorLeft = Color.FromArgb(141, 141, 141);
            this.btnDecline.ColorRight = Color.FromArgb(141, 141, 141);
            this.btnDecline.Cursor = Cursors.Hand;
            this.btnDecline.FlatStyle = FlatStyle.Flat;
            this.btnDecline.Font = new Font("Arial", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnDecline.ForeColor = SystemColors.ButtonFace;
            this.btnDecline.Location = new Point(310, 413);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Radius = 30;
            this.btnDecline.Size = new Size(130, 36);
            this.btnDecline.Text = "DECLINE";
            this.btnDecline.Click += new EventHandler(this.DeclineButtonClick);
            // 
            // imgBackground
            // 
            this.imgBackground.BackColor = Color.Transparent;
            this.imgBackground.Dock = DockStyle.Fill;
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = Color.Transparent;
            this.btnQuit.Cursor = Cursors.Hand;
            this.btnQuit.Image = Resources.Close_Icon;
            this.btnQuit.Location = new Point(574, 10);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new Size(19, 19);
            this.btnQuit.Click += new EventHandler(this.QuitButtonClick);
            // 
            // imgPublisherLogo
            // 
            this.imgPublisherLogo.Image = Resources.Logo;
            this.imgPublisherLogo.Location = new Point(12, 10);
            this.imgPublisherLogo.Name = "imgPublisherLogo";
            this.imgPublisherLogo.Size = new Size(16, 16);
            this.imgPublisherLogo.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // imgLogoBig
            // 
            this.imgLogoBig.Image = Resources.Logo_2;
            this.imgLogoBig.Location = new Point(12, 47);
            this.imgLogoBig.Name = "imgLogoBig";
            this.imgLogoBig.Size = new Size(144, 61);
            // 
            // divider1
            // 
            this.divider1.BackColor = Color.FromArgb(229, 229, 229);
            this.divider1.Location = new Point(1, 400);
            this.divider1.Name = "divider1";
            this.divider1.Size = new Size(598, 1);
            // 
            // divider2
            // 
            this.divider2.BackColor = Color.FromArgb(229, 229, 229);
            this.divider2.Location = new Point(1, 40);
            this.divider2.Name = "divider2";
            this.divider2.Size = new Size(598, 1);
            // 
            // FrmOptionalPage
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(600, 460);
            this.Controls.Add(this.imgLogoBig);
            this.Controls.Add(this.imgPublisherLogo);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.txtProductTitleSmall);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnDecline);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmOptionalPage";
            this.ResumeLayout(false);
        }
    }
}
