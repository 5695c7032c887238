using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DotWrapper;

namespace ZenveNo
{
    /// <summary>
    /// Shows the wizard pages, one at a time, in FrmParent's pnlContent, and puts the chosen
    /// locale's texts on them.
    /// </summary>
    public class FormPageManager
    {
        private static readonly string[] pageOrder = { "splashPage", "welcomePage", "optionalPage", "progressPage", "finishPage" };
        private static FormPageManager instance;
        private FrmParent frmParent;
        private IFormPageBinder binder;
        private Form currentForm;
        private string currentName;

        public static FormPageManager GetManager()
        {
            if (instance == null)
            {
                instance = new FormPageManager();
            }
            return instance;
        }

        public void Bind(FrmParent frmParent, IFormPageBinder binder)
        {
            this.frmParent = frmParent;
            this.binder = binder;
            binder.GetLoadingCallBack(frmParent);
            LoadFormName(pageOrder[0]);
        }

        public void LoadFormName(string name)
        {
            Form page = binder.GetFormPage(name, frmParent);
            page.TopLevel = false;
            page.Dock = DockStyle.Fill;
            Form previous = currentForm;
            currentForm = page;
            currentName = name;
            if (previous != null)
            {
                frmParent.pnlContent.Controls.Remove(previous);
                previous.Close();
            }
            frmParent.pnlContent.Controls.Add(page);
            ConfigParser.GetConfig().SetStringValue(SessionDataConsts.ROOT + SessionDataConsts.CURRENT_FORM, name);
            PutTexts(page, page.Name);
            page.Show();
            if (name == "optionalPage")
            {
                binder.SetProductLayouts(ZenveNoManager.GetManager().packageManager.productLayoutManager);
            }
        }

        public void LoadNextForm()
        {
            int next = Array.IndexOf(pageOrder, currentName) + 1;
            if (pageOrder[next] == "optionalPage" && ZenveNoManager.GetManager().packageManager.productLayoutManager.PageDesigns.Count == 0)
            {
                next++;
            }
            LoadFormName(pageOrder[next]);
        }

        public void SetUserSelectedLocale(string code)
        {
            Stream stream = ResourcesUtils.GetEmbeddedResourceStream(ResourcesUtils.libraryAssembly, code + ".locale");
            if (stream != null)
            {
                XmlDocument locale = new XmlDocument();
                locale.Load(stream);
                ConfigParser.GetConfig().ReplaceSection("Locale", locale);
            }
            ConfigParser.GetConfig().LocaleCode = code;
            RefreshForms();
        }

        public void RefreshForms()
        {
            if (frmParent == null)
            {
                return;
            }
            if (frmParent.InvokeRequired)
            {
                frmParent.BeginInvoke(new MethodInvoker(RefreshForms));
                return;
            }
            if (currentForm != null)
            {
                PutTexts(currentForm, currentForm.Name);
            }
            frmParent.Text = ConfigParser.GetConfig().GetConfigValue(ConfigConsts.PRODUCT_TITLE, "");
        }

        /// <summary>
        /// Every control, at any depth, whose //Locale/formName/controlName exists gets that text.
        /// </summary>
        private void PutTexts(Control parent, string formName)
        {
            foreach (Control control in parent.Controls.Cast<Control>().ToList())
            {
                string text = control.Name != "" ? ConfigParser.GetConfig().GetStringValue("//Locale/" + formName + "/" + control.Name, null) : null;
                if (text != null)
                {
                    control.Text = ConfigParser.GetConfig().ResolveText(text);
                }
                PutTexts(control, formName);
            }
        }
    }
}
