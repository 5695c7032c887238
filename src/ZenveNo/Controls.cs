using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DotWrapper.Components;

namespace ZenveNo
{
    /// <summary>
    /// A PictureBox that clips its picture to a rounded shape when Rounded is set.
    /// </summary>
    public class PictureBoxEx : PictureBox
    {
        public bool Rounded { get; set; }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Rounded)
            {
                using (GraphicsPath path = ButtonEx.RoundedRectangle(ClientRectangle, Math.Min(Width, Height) / 2))
                {
                    pe.Graphics.SetClip(path);
                }
            }
            base.OnPaint(pe);
        }
    }

    /// <summary>
    /// A RichTextBox that keeps Alignment on all its text across Text changes. Mono's RichTextBox
    /// has no paragraph spacing, so LineSpacing is only stored.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private HorizontalAlignment alignment;

        public int LineSpacing { get; set; }

        public HorizontalAlignment Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                ApplyAlignment();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            ApplyAlignment();
            base.OnTextChanged(e);
        }

        private void ApplyAlignment()
        {
            SelectAll();
            SelectionAlignment = alignment;
            DeselectAll();
        }
    }
}

namespace ZenveNo.UIComponents
{
    public class SimplePageIndicator : Control
    {
        public SimplePageIndicator()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
