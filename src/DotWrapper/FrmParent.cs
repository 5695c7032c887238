using System.Windows.Forms;
using DotWrapper.Components;
using DotWrapper.Properties;

namespace DotWrapper
{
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

    public class FrmOptionalPage : Form
    {
        internal void SetProductLayouts(ZenveNo.ProductLayoutManager productLayoutManager)
        {
        }
    }

    public class FrmProgressPage : Form
    {
    }

    public class FrmFinishPage : Form
    {
    }

    public class FrmDownloadErrorPage : Form
    {
    }

    public class FrmConfigurationErrorPage : Form
    {
    }
}
