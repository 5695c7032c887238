using ZenveNo;
using DotWrapper;
using System;
using System.Windows.Forms;

namespace ZenveNo
{
    /// <summary>
    /// Binds wizard page names to their forms; one shared instance comes from GetFormPageBinder.
    /// </summary>
    class FormPageBinder : IFormPageBinder
    {
        private FrmOptionalPage optionalPage;
        Form page;

        /// <summary>
        /// Lazily created on first call with no locking, so the first call should come from one
        /// thread.
        /// </summary>
        private static FormPageBinder _formPageBinder;
        public static FormPageBinder GetFormPageBinder()
        {
            if (_formPageBinder == null)
            {
                _formPageBinder = new FormPageBinder();
            }
            return _formPageBinder;
        }

        /// <summary>
        /// An unknown pageName creates nothing and returns whichever page was built last, or null
        /// before any. The FrmParent argument is not used.
        /// </summary>
        public Form GetFormPage(String pageName, FrmParent frmParent)
        {
            switch (pageName)
            {
                case "splashPage":
                    page = new FrmSplash();
                    break;
                case "welcomePage":
                    page = new FrmWelcomePage();
                    break;
                case "optionalPage":
                    page = new FrmOptionalPage();
                    // Kept so SetProductLayouts can reach the optional page after it is built.
                    optionalPage = (FrmOptionalPage)page;
                    break;
                case "progressPage":
                    page = new FrmProgressPage();
                    break;
                case "finishPage":
                    page = new FrmFinishPage();
                    break;
                case "downloadErrorPage":
                    page = new FrmDownloadErrorPage();
                    break;
                case "configurationErrorPage":
                    page = new FrmConfigurationErrorPage();
                    break;
            }
            return page;
        }

        /// <summary>
        /// Has no effect until "optionalPage" has been requested at least once.
        /// </summary>
        public void SetProductLayouts(ProductLayoutManager productLayoutManager)
        {
            if (optionalPage != null)
            {
                optionalPage.SetProductLayouts(productLayoutManager);
            }
        }

        /// <summary>
        /// Builds the splash page and subscribes to OnFatalError, then returns null as the loading
        /// callback.
        /// </summary>
        public InstallerEventHandler GetLoadingCallBack(FrmParent frmParent)
        {
            GetFormPage("splashPage", frmParent);

            EventManager.GetManager().AddEvent("OnFatalError", GoToErrorPage);

            return null;
        }


        public bool GoToErrorPage(object sender, EventArgs e)
        {
            // BeginInvoke queues the page switch on the UI thread of FrmParent, so a fatal error
            // raised on another thread can still change pages.
            DotWrapper.Program.FrmParent.BeginInvoke(new MethodInvoker(delegate()
            {
                FormPageManager.GetManager().LoadFormName("downloadErrorPage");
            }));
            return true;
        }
    }
}
