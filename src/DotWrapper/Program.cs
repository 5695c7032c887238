/*
 * Starts the installer on an STA thread: it sets up exception handling and visual styles, and
 * keeps only the languages that have an embedded locale resource. It then initialises the
 * installer, binds the page manager to the main FrmParent window, picks a locale, and runs the
 * message loop. Init hands InitFrameParent and InitFrameParentComplete to a ThreadedExecuter. The
 * work step loads configuration, and the completion step picks the next page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenveNo;
using DotWrapper.Utils;

namespace DotWrapper
{
    using System.Reflection;

    internal static class Program
    {
        public static FrmParent FrmParent = null;
        private static Assembly assembly;
        private static FormPageBinder formBinder;

        public static List<LanguageViewModel> Langs = new List<LanguageViewModel>();

        /// <summary>
        /// Candidate languages, kept in display order; Main copies into Langs only those whose
        /// "&lt;Value&gt;.locale" resource is embedded, so adding an entry here has no effect
        /// without that resource.
        /// </summary>
        public static List<LanguageViewModel> SupportedLangs = new List<LanguageViewModel>() 
        {
            new LanguageViewModel() { Text = "Português Brasileiro", Value = "br" },
            new LanguageViewModel() { Text = "Češka", Value = "cs" },
            new LanguageViewModel() { Text = "Dansk", Value = "da" },
            new LanguageViewModel() { Text = "Deutsche", Value = "de" },
            new LanguageViewModel() { Text = "Ελληνικά", Value = "el" },
            new LanguageViewModel() { Text = "English", Value = "en" },
            new LanguageViewModel() { Text = "Español", Value = "es" },
            new LanguageViewModel() { Text = "Suomen Kieli", Value = "fi" },
            new LanguageViewModel() { Text = "Français", Value = "fr" },
            new LanguageViewModel() { Text = "हिंदी", Value = "hi" },
            new LanguageViewModel() { Text = "Magyar Nyelv", Value = "hu" },
            new LanguageViewModel() { Text = "Bahasa Indonesia", Value = "id" },
            new LanguageViewModel() { Text = "Italiano", Value = "it" },
            new LanguageViewModel() { Text = "日本語", Value = "ja" },
            new LanguageViewModel() { Text = "한국어", Value = "ko" },
            new LanguageViewModel() { Text = "Bahasa Melayu", Value = "ms" },
            new LanguageViewModel() { Text = "Nederlands", Value = "nl" },
            new LanguageViewModel() { Text = "Norsk", Value = "no" },
            new  LanguageViewModel() { Text = "Tagalog", Value = "ph" },
            new LanguageViewModel() { Text = "Polski", Value = "pl" },
            new LanguageViewModel() { Text = "Português", Value = "pt" },
            new LanguageViewModel() { Text = "Română", Value = "ro" },
            new LanguageViewModel() { Text = "Русский", Value = "ru" },
            new LanguageViewModel() { Text = "Svenska", Value = "sv" },
            new LanguageViewModel() { Text = "ภาษาไทย", Value = "th" },
            new LanguageViewModel() { Text = "Türk", Value = "tr" },
            new LanguageViewModel() { Text = "臺語", Value = "tw" },
            new LanguageViewModel() { Text = "Український", Value = "uk" },
            new LanguageViewModel() { Text = "Tiếng Việt", Value = "vi" },
            new LanguageViewModel() { Text = "中文", Value = "zh" },
      };

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main(String[] args)
        {
            // Windows Forms only accepts this mode and the text-rendering default before the first
            // window is created, so these calls must stay ahead of new FrmParent().
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);

            foreach (var lang in SupportedLangs)
            {
                // For example, "de" is kept only if "de.locale" exists; the order of
                // SupportedLangs is preserved in Langs.
                if (ResourcesUtils.EmbeddedResourceExists(Assembly.GetExecutingAssembly(), lang.Value + ".locale"))
                    Langs.Add(lang);
            }
            assembly = Assembly.GetExecutingAssembly();
            formBinder = FormPageBinder.GetFormPageBinder();
            ZenveNoManager.GetManager().InitInstaller(args, assembly);
            // Built after InitInstaller, because the FrmParent constructor reads the product title
            // from ConfigParser.
            FrmParent = new FrmParent();
            FormPageManager.GetManager().Bind(FrmParent, formBinder);

            // An absent or empty DEFAULT_LOCALE gives the "" default, which falls back to "en"; a
            // value such as "fr" is passed through unchecked against Langs.
            string localeCode = (ConfigParser.GetConfig().GetStringValue("//Config/DEFAULT_LOCALE", "") != "") ? ConfigParser.GetConfig().GetStringValue("//Config/DEFAULT_LOCALE", "") : "en";
            FormPageManager.GetManager().SetUserSelectedLocale(localeCode);

            UseDynamic = ConfigParser.GetConfig().GetStringValue("//Config/USE_DYNAMIC_CONFIG", "") == "true";
            Application.Run(FrmParent);
        }

        static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
        }

        /// <summary>
        /// Type initialisation runs these initialisers before Main, so the assignment in Main is
        /// not overwritten by the false below.
        /// </summary>
        private static readonly ThreadedExecuter<ResponsesModel> executer = new ThreadedExecuter<ResponsesModel>(InitFrameParent, InitFrameParentComplete);

        private static bool UseDynamic = false;
        public static ResponsesModel InitFrameParent()
        {
            ResponsesModel response = new ResponsesModel()
            {
                Dynamic = false,
                Remote = false
            };

            // Dynamic stays false unless dynamic config is enabled; the remote config and both
            // feedback calls run whatever this returns.
            if (UseDynamic == true) response.Dynamic = RemoteConfigManager.GetManager().LoadDynamicConfigEscape();

            response.Remote = RemoteConfigManager.GetManager().LoadRemoteConfig();

            CommunicationUtils.SendFeedback(1);

            CommunicationUtils.SendFeedback(4);

            return response;
        }
        public static void InitFrameParentComplete(ResponsesModel res)
        {
            // With UseDynamic true and Dynamic false, the configuration error page is shown; in
            // every other case, e.g. UseDynamic false, the wizard advances.
            if (UseDynamic == true && res.Dynamic == false)
            {
                FormPageManager.GetManager().LoadFormName("configurationErrorPage");
                return;
            }
            FormPageManager.GetManager().LoadNextForm();
        }

        /// <summary>
        /// Must run after Main sets UseDynamic, since InitFrameParent reads it; the executer is
        /// configured before Start.
        /// </summary>
        public static void Init()
        {
            executer.SetApartmentState();
            executer.IsBackground = true;
            CustomUtils.FirePixel();
            executer.Start();
        }




    }
}
