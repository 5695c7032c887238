using System.Linq;
using ZenveNo;
using Xunit;

namespace DotWrapper.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// {0} is the xmlns:xs URL, filled in by string.Format. Valid carries ClientData with a
        /// CountryCode. Invalid has only Products, which the schema test expects to be rejected.
        /// </summary>
        private const string Valid = "<RemoteConfiguration xmlns:xs=\"{0}\"><ClientData><CountryCode>FR</CountryCode></ClientData><Products/></RemoteConfiguration>";
        private const string Invalid = "<RemoteConfiguration xmlns:xs=\"{0}\"><Products/></RemoteConfiguration>";

        private static string[] ProductNames()
        {
            return ConfigParser.GetConfig().GetProductsSettings().Select(p => p.Name).ToArray();
        }

        [Fact]
        public void SplashNextLoadsTheRemoteConfigurationThenTheWelcomePageGoesOn()
        {
            using (new TestProgram())
            {
                // An empty terms URL is expected to hide the terms link on the welcome page, while
                // the privacy link stays visible.
                ConfigParser.GetConfig().SetStringValue("//Config/URL_TERMS_OF_SERVICE", "");
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmWelcomePage>();
                Assert.Equal("Demo Player", TestProgram.Text("txtProductTitle"));
                Assert.True(TestProgram.Invoke(() => TestProgram.Find("txtPrivacyPolicy").Visible));
                Assert.False(TestProgram.Invoke(() => TestProgram.Find("txtTermsOfUse").Visible));
                // DE comes from the response loaded after the click, not from the starting
                // configuration.
                Assert.Equal("DE", ConfigParser.GetConfig().GetStringValue("//RemoteConfiguration/ClientData/CountryCode", ""));
                Assert.Equal(new[] { "main", "cleaner", "browser" }, ProductNames());
                // Index 1 is "cleaner" in the product order asserted above. Its Other holds the
                // ProductSettingsPro with skin and analytics values.
                ProductSettingsPro pro = (ProductSettingsPro)ConfigParser.GetConfig().GetProductsSettings()[1].Other;
                Assert.Equal("green", pro.Skin);
                Assert.Equal("8", pro.AnalyticsParams["campaign"]);
                // These poll the stub log, so requests still in flight when the page appears are
                // not missed.
                TestProgram.WaitForRequest("POST /config");
                TestProgram.WaitForRequest("GET /response_schema.xsd");
                TestProgram.WaitForRequest("GET /feedback?step=4&acnm=demo");

                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<FrmOptionalPage>();
            }
        }

        [Fact]
        public void InnerAndLocalResponsesAreTakenWithoutTheServer()
        {
            using (new TestProgram("-inner"))
            {
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmWelcomePage>();
                // With -inner the list is main and offer rather than the server's three products.
                Assert.Equal(new[] { "main", "offer" }, ProductNames());
            }
            using (new TestProgram("-local", TestProgram.StubFile("products/broken.xml")))
            {
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmWelcomePage>();
                Assert.Equal("http://localhost:8123/files/missing.exe", ConfigParser.GetConfig().GetProductsSettings().Single().DownloadURLs.Single());
                // The -local file is taken as the response, so no POST /config may reach the stub
                // server.
                Assert.DoesNotContain(TestProgram.StubRequests(), l => l.StartsWith("POST /config"));
            }
        }

        [Fact]
        public void LocalWithAMissingFileAsksTheServer()
        {
            // The file does not exist, so the run is expected to ask the server and get its three
            // products.
            using (new TestProgram("-local", "/nonexistent/response.xml"))
            {
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmWelcomePage>();
                Assert.Equal(new[] { "main", "cleaner", "browser" }, ProductNames());
            }
        }

        [Fact]
        public void DynamicConfigurationPutsTheAccountsValuesOnThePages()
        {
            using (new TestProgram())
            {
                // Set before the first click so that this load takes the dynamic route.
                TestProgram.UseDynamicConfig();
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmWelcomePage>();
                // The title changes after the welcome page appears, so wait on the window title
                // before reading the page text.
                TestProgram.WaitFor(() => Program.FrmParent.Text == "Demo Player Plus");
                Assert.Equal("Demo Player Plus", TestProgram.Text("txtProductTitle"));
                Assert.Equal("http://localhost:8123/privacy?v=2", ConfigParser.GetConfig().GetConfigValue("URL_PRIVACY_POLICY", ""));
                Assert.Equal("demo", ConfigParser.GetConfig().GetConfigValue("ACNM", ""));
                TestProgram.WaitForRequest("GET /dynamic/demo/v1.0.0.0000001");
            }
        }

        [Fact]
        public void AnUnknownAccountShowsTheConfigurationErrorPageWhoseCloseEndsTheProgram()
        {
            using (new TestProgram())
            {
                TestProgram.UseDynamicConfig();
                // Set after UseDynamicConfig and before NEXT, so the dynamic request is made for
                // an account the stub server does not know.
                ConfigParser.GetConfig().SetStringValue("//Config/ACNM", "nobody");
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmConfigurationErrorPage>();
                Assert.Equal("Something went wrong", TestProgram.Text("txtTitle"));
                TestProgram.Click("btnClose");
                TestProgram.WaitUntilClosed();
            }
        }

        [Fact]
        public void ADynamicAnswerThatFailsValidationFails()
        {
            using (new TestProgram())
            {
                ConfigParser.GetConfig().SetStringValue("//Config/ACNM", "blank");
                // Called directly, with no click. The rejected answer must leave PRODUCT_TITLE
                // present but empty, since a missing key would return "x".
                Assert.False(RemoteConfigManager.GetManager().LoadDynamicConfigEscape());
                Assert.Equal("", ConfigParser.GetConfig().GetConfigValue("PRODUCT_TITLE", "x"));
            }
        }

        [Fact]
        public void WithNoRemoteConfigUrlTheLoadEndsAndTheWizardGoesOnWithNoProducts()
        {
            using (new TestProgram())
            {
                ConfigParser.GetConfig().SetStringValue("//Config/URL_REMOTE_CONFIG", "");
                var loaded = new System.Threading.ManualResetEventSlim();
                // Even with no URL the callback must run, within the 5 s wait below, and the
                // wizard goes on with an empty product list.
                new RemoteConfigManager().LoadRemoteConfig(ok => loaded.Set());
                Assert.True(loaded.Wait(5000), "the callback was not called");
                TestProgram.Click("btnNext");
                TestProgram.WaitForPage<ZenveNo.FrmWelcomePage>();
                Assert.Empty(ProductNames());
            }
        }

        [Fact]
        public void ResponsesAreCheckedAgainstTheSchema()
        {
            using (new TestProgram())
            {
                // One manager checks every response, as the program's own does.
                RemoteConfigManager manager = new RemoteConfigManager();
                Assert.False(manager.SetResponse(string.Format(Invalid, "http://localhost:8123/response_schema.xsd")));
                // A rejected response leaves //RemoteConfiguration as an empty node rather than
                // absent; the "x" default would show absence.
                Assert.Equal("", ConfigParser.GetConfig().GetStringValue("//RemoteConfiguration", "x"));

                // The xmlns:xs URL cannot be read, so the embedded schema is used.
                Assert.False(manager.SetResponse(string.Format(Invalid, "http://localhost:1/none.xsd")));
                Assert.True(manager.SetResponse(string.Format(Valid, "http://localhost:1/none.xsd")));
                Assert.True(manager.SetResponse(string.Format(Valid, "http://localhost:8123/response_schema.xsd")));
                // The last accepted response wins, so the country code is FR here.
                Assert.Equal("FR", ConfigParser.GetConfig().GetStringValue("//RemoteConfiguration/ClientData/CountryCode", ""));
            }
        }
    }
}
