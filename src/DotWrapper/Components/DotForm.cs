using System;
using System.Drawing;
using System.Windows.Forms;
using ZenveNo;

namespace DotWrapper.Components
{
    /// <summary>
    /// Base of every wizard page: wires Shown and FormClosing to the virtual handlers the pages
    /// override.
    /// </summary>
    public class DotForm : Form
    {
        public DotForm()
        {
            this.Shown += OnShown;
            this.FormClosing += CloseForm;
        }

        /// <summary>
        /// Mono measures the default font larger than the designers' 6x13, so the pages keep the
        /// size and places they were designed with.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
        }

        protected override bool ScaleChildren => false;

        protected virtual void OnShown(object sender, EventArgs e)
        {
        }

        protected virtual void CloseForm(object sender, FormClosingEventArgs e)
        {
            if (!Program.FrmParent.pnlContent.Controls.Contains(this))
            {
                return;
            }

            Program.FrmParent.Close();
            ZenveNoManager.GetManager().FinalizeInstaller(false);
        }

        protected virtual void QuitButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        protected virtual void NextPage(object sender, EventArgs e)
        {
            FormPageManager.GetManager().LoadNextForm();
        }

        /// <summary>
        /// Drags the borderless window while the left button stays down on the pressed control.
        /// </summary>
        protected virtual void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Control control = (Control)sender;
            Form window = Program.FrmParent;
            Size offset = new Size(Control.MousePosition.X - window.Left, Control.MousePosition.Y - window.Top);
            MouseEventHandler move = (s, a) => window.Location = Control.MousePosition - offset;
            MouseEventHandler up = null;
            up = (s, a) =>
            {
                control.MouseMove -= move;
                control.MouseUp -= up;
            };
            control.MouseMove += move;
            control.MouseUp += up;
        }
    }
}
