using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DotWrapper.Utils;
using ZenveNo;
using Xunit;

namespace DotWrapper.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSplashPageWithTheEmbeddedLanguages()
        {
            using (new TestProgram())
            {
                Assert.IsType<ZenveNo.FrmSplash>(TestProgram.Page);
                ComboBox languages = (ComboBox)TestProgram.Find("languageSelect");
                // Languages are listed de then en, and en is selected at start.
                Assert.Equal(new[] { "de", "en" }, TestProgram.Invoke(() => languages.Items.Cast<LanguageViewModel>().Select(l => l.Value).ToArray()));
                Assert.Equal("en", TestProgram.Invoke(() => (string)languages.SelectedValue));
                Assert.Equal("Demo Player", TestProgram.Text("txtProductTitleSmall"));
                Assert.Equal("Demo Player", TestProgram.Invoke(() => Program.FrmParent.Text));
                Assert.Equal("splashPage", ConfigParser.GetConfig().GetStringValue("//SessionData/CURRENT_FORM", ""));
            }
        }

        [Fact]
        public void ChoosingAnotherLanguagePutsItsTextsOnThePage()
        {
            using (new TestProgram())
            {
                ComboBox languages = (ComboBox)TestProgram.Find("languageSelect");
                // Index 0 is "de" in the order asserted above.
                TestProgram.Invoke(() => languages.SelectedIndex = 0);
                Assert.Equal("WEITER", TestProgram.Text("btnNext"));
                Assert.StartsWith("Bitte wählen", TestProgram.Text("txtText"));
                Assert.Equal("de", ConfigParser.GetConfig().LocaleCode);
            }
        }

        [Fact]
        public void QuitButtonClosesTheWindow()
        {
            using (new TestProgram())
            {
                TestProgram.Click("btnQuit");
                TestProgram.WaitUntilClosed();
            }
        }

        [Fact]
        public void ConfigurationRules()
        {
            using (new TestProgram())
            {
                ConfigParser config = ConfigParser.GetConfig();
                // The missing New and Deeper nodes are created on the way.
                config.SetStringValue("//SessionData/New/Deeper", "x");
                Assert.Equal("x", config.GetStringValue("//SessionData/New/Deeper", ""));
                Assert.Equal("fallback", config.GetStringValue("//SessionData/Missing", "fallback"));

                // Unknown placeholders are left as they are, braces included.
                Assert.Equal("Get Demo Player {UNKNOWN}", config.ResolveText("Get {PRODUCT_TITLE} {UNKNOWN}"));
                config.SetConfigValue("PRODUCT_FILE_NAME", "{PRODUCT_TITLE}.exe");
                // ResolveSettings substitutes placeholders inside stored values, not just in text
                // passed to ResolveText.
                config.ResolveSettings();
                Assert.Equal("Demo Player.exe", config.GetConfigValue("PRODUCT_FILE_NAME", ""));

                Assert.True(config.GetConfigValueAsBool("RUN_AFTER_FIRST_DOWNLOADED", false));
                // The title is not a boolean; the given default true is expected back.
                Assert.True(config.GetConfigValueAsBool("PRODUCT_TITLE", true));
            }
        }

        [Fact]
        public void ALocaleCodeWithNoFileKeepsTheTexts()
        {
            using (new TestProgram())
            {
                // "fr" has no locale file: LocaleCode changes, but the English texts stay in place
                // and in //Locale.
                TestProgram.Invoke(() => FormPageManager.GetManager().SetUserSelectedLocale("fr"));
                Assert.Equal("NEXT", TestProgram.Text("btnNext"));
                Assert.Equal("NEXT", ConfigParser.GetConfig().GetStringValue("//Locale/FrmSplash/btnNext", ""));
                Assert.Equal("fr", ConfigParser.GetConfig().LocaleCode);
            }
        }

        [Fact]
        public void CommandLineBecomesADictionary()
        {
            // Keys lose the dash and are lower-cased. A flag takes the next argument as its value,
            // or "" when it is last.
            Dictionary<string, string> cmd = ResourcesUtils.GetCmdAsDictionary(new[] { "-local", "/tmp/r.xml", "-Inner", "loose", "-last" });
            Assert.Equal(new Dictionary<string, string> { { "local", "/tmp/r.xml" }, { "inner", "loose" }, { "last", "" } }, cmd);
            // A flag followed by another flag gets "" rather than that flag.
            Assert.Equal("", ResourcesUtils.GetCmdAsDictionary(new[] { "-inner", "-local", "x" })["inner"]);
        }
    }
}
