using System.Windows.Forms;
using DotWrapper.Components;

namespace ZenveNo
{
    public partial class FrmWelcomePage : DotForm
    {
    }
}
