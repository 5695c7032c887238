using System.Drawing;
using System.Windows.Forms;
using DotWrapper.Components;
using DotWrapper.Properties;
using ZenveNo;

namespace DotWrapper
{
    /// <summary>
    /// The borderless main window; each wizard page is hosted in pnlContent.
    /// </summary>
    public class FrmParent : Form
    {
        public Panel pnlContent;

        public FrmParent()
        {
            this.pnlContent = new Panel();
            this.pnlContent.Dock = DockStyle.Fill;
            this.Controls.Add(this.pnlContent);
            this.ClientSize = new Size(600, 460);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ConfigParser.GetConfig().GetConfigValue(ConfigConsts.PRODUCT_TITLE, "");
        }
    }

    public class FrmSplash : Form
    {
    }

    /// <summary>
    /// Shares its name with ZenveNo.FrmWelcomePage; code in each namespace resolves to its own
    /// type.
    /// </summary>
    public class FrmWelcomePage : Form
    {
    }

    public class FrmProgressPage : Form
    {
    }

    public class FrmFinishPage : Form
    {
    }

    public class FrmDownloadErrorPage : ZenveNo.FrmConfigurationErrorPage
    {
    }

    public class FrmConfigurationErrorPage : Form
    {
    }
}
