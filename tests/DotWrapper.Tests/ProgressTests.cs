using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using ZenveNo;
using Xunit;
using State = ZenveNo.InstallationPackage.State;

namespace DotWrapper.Tests
{
    public class ProgressTests
    {
        /// <summary>
        /// The main product is saved here, not in WORK_DIR, going by the assertions below.
        /// </summary>
        private static readonly string Downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

        private static string Md5(string path)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Lower-case hex with no dashes, the form FileHash takes. Bytes AB 01 give "AB-01"
                // from BitConverter, then "ab01".
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLower();
            }
        }

        [Fact]
        public void ARunDownloadsTheProductsRunsTheAcceptedOfferReportsAndLaunchesTheMainProduct()
        {
            // A fresh directory per run, so the cleaner.exe check cannot pass on a file left by an
            // earlier run.
            string workDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (new TestProgram())
            {
                ConfigParser.GetConfig().SetStringValue("//Config/WORK_DIR", workDir);
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<FrmOptionalPage>();
                TestProgram.Click("btnNext");
                // Accept the cleaner, then decline the browser.
                TestProgram.Click("btnDecline");
                TestProgram.WaitForPage<ZenveNo.FrmFinishPage>();

                InstallationPackage main = TestProgram.Packages["main"];
                InstallationPackage cleaner = TestProgram.Packages["cleaner"];
                string mainFile = Path.Combine(Downloads, "DemoPlayerSetup.exe");
                // The stub serves StubProduct.exe as main.exe, so the served file and the saved
                // file must hash alike.
                Assert.Equal(Md5(TestProgram.StubFile("StubProduct.exe")), main.FileHash);
                Assert.Equal(Md5(mainFile), main.FileHash);
                Assert.Equal(new FileInfo(mainFile).Length, main.DwnldBytesTotal);
                Assert.Equal("http://localhost:8123/files/main.exe", main.DwnldLink);
                Assert.True(File.Exists(Path.Combine(workDir, "cleaner.exe")));
                Assert.Equal(State.RunEnd, cleaner.InstallationState);
                Assert.Equal(0, cleaner.runExitCode);
                Assert.Contains("cleaner.exe /quiet", File.ReadAllText(TestProgram.ProductLog));

                string mainReport = TestProgram.WaitForRequest("GET /analytics", "package=main");
                // Entries ending in "=" only check that the key is present, whatever its value.
                foreach (string part in new[] { "event=InstallSuccess", "product_type=main", "cc=DE", "campaign=7", "file_hash=" + main.FileHash, "file_size=", "url_product=", "ui_lang=en", "debug=" })
                {
                    Assert.Contains(part, mainReport);
                }
                string offerReport = TestProgram.WaitForRequest("GET /analytics", "package=cleaner");
                // params=%2fquiet is "/quiet" URL-encoded.
                foreach (string part in new[] { "event=InstallSuccess", "product_type=optional", "position=1", "skin=green", "product_exitcode=0", "params=%2fquiet" })
                {
                    Assert.Contains(part, offerReport);
                }
                // ui_lang is expected on the main product's report only.
                Assert.DoesNotContain("ui_lang", offerReport);
                TestProgram.WaitForRequest("GET /pixel");
                TestProgram.WaitForRequest("GET /feedback?step=1");
                TestProgram.WaitForRequest("GET /feedback?step=2");

                TestProgram.Click("btnFinish");
                TestProgram.WaitUntilClosed();
                Assert.Equal(State.RunEnd, main.InstallationState);
                // Main is launched only once the finish page closes the window. The launch is
                // logged later, so poll for it.
                TestProgram.WaitFor(() => File.ReadAllText(TestProgram.ProductLog).Contains("DemoPlayerSetup.exe /S"));
            }
        }

        [Fact]
        public void OpenFolderShowsTheDownloadedFileEvenWhenReportsCannotBeSent()
        {
            using (new TestProgram("-local", TestProgram.Response(TestProgram.Product("main", false, "main.exe"))))
            {
                // Port 1 is not listened on, so analytics reports fail. The finish actions must
                // still run.
                ConfigParser.GetConfig().SetStringValue("//Config/URL_ANALYTICS", "http://localhost:1/analytics");
                ConfigParser.GetConfig().SetStringValue("//Config/URL_PRODUCT_SITE", "http://localhost:8123/site");
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<ZenveNo.FrmFinishPage>();
                CheckBox site = (CheckBox)TestProgram.Find("txtOpenProductSite");
                Assert.Equal("Open the product website", TestProgram.Invoke(() => site.Visible ? site.Text : ""));
                // Unchecked, so the folder action is the only one taken at finish.
                TestProgram.Invoke(() => site.Checked = false);
                TestProgram.Invoke(() => ((RadioButton)TestProgram.Find("txtOpenFolder")).Checked = true);
                TestProgram.Click("btnFinish");
                TestProgram.WaitUntilClosed();
                TestProgram.WaitFor(() => File.ReadAllText(TestProgram.ProductLog).Contains("explorer.exe /select, " + Path.Combine(Downloads, "DemoPlayerSetup.exe")));
            }
        }

        [Fact]
        public void AFailedMainDownloadOffersRetryThenOpensTheDownloadErrorPage()
        {
            using (new TestProgram("-local", TestProgram.StubFile("products/broken.xml")))
            {
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<ZenveNo.FrmProgressPage>();
                TestProgram.WaitFor(() => TestProgram.Find("btnRetry").Visible);
                // The first failed download offers Retry. A second failure after Retry moves to
                // Error, making two requests for missing.exe in all.
                Assert.Equal(State.Retry, TestProgram.Packages["main"].InstallationState);

                TestProgram.Click("btnRetry");
                TestProgram.WaitForPage<FrmDownloadErrorPage>();
                Assert.Equal(State.Error, TestProgram.Packages["main"].InstallationState);
                Assert.Contains("missing.exe", TestProgram.Packages["main"].ErrorMessage);
                // Confirms the error page stays and is not replaced by a later step.
                System.Threading.Thread.Sleep(500);
                Assert.IsType<FrmDownloadErrorPage>(TestProgram.Page);
                Assert.Equal(2, TestProgram.StubRequests().Count(l => l.Contains("/files/missing.exe")));

                TestProgram.Click("btnClose");
                TestProgram.WaitUntilClosed();
            }
        }

        [Fact]
        public void QuittingDuringTheDownloadAsksFirstAndReportsTheQuit()
        {
            using (new TestProgram("-local", TestProgram.StubFile("products/broken.xml")))
            {
                TestProgram.PassWelcome();
                TestProgram.WaitFor(() => TestProgram.Find("btnRetry").Visible);
                foreach (string answer in new[] { "No", "Yes" })
                {
                    Control quit = TestProgram.Find("btnQuit");
                    // BeginInvoke rather than Invoke: the click opens a modal warning box, and
                    // Invoke would not return until that box closes.
                    Program.FrmParent.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(quit, new object[] { EventArgs.Empty })));
                    TestProgram.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Warning"));
                    TestProgram.Invoke(() =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().First(f => f.Text == "Warning");
                        // Button text may hold an "&" mnemonic, so it is stripped before matching.
                        box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
                    });
                    if (answer == "No")
                    {
                        // "No" must leave the progress page in place; "Yes" then ends the run.
                        System.Threading.Thread.Sleep(300);
                        Assert.IsType<ZenveNo.FrmProgressPage>(TestProgram.Page);
                    }
                }
                TestProgram.WaitUntilClosed();
                TestProgram.WaitForRequest("package=main", "event=UserQuit", "quit_page=progressPage");
            }
        }

        [Fact]
        public void AnUnmetDiskSpaceRequirementDiscardsThePackageAndReportsIt()
        {
            // A disk space value no test machine is expected to meet, so the requirement fails
            // before download.
            string hungry = TestProgram.Product("hungry", false, "main.exe", "<PreInstall><Requirement Type=\"DiskSpace\" Value=\"999999999999\" /></PreInstall>");
            using (new TestProgram("-local", TestProgram.Response(hungry)))
            {
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<ZenveNo.FrmFinishPage>();
                InstallationPackagePro package = (InstallationPackagePro)TestProgram.Packages["hungry"];
                Assert.Equal(State.Discard, package.InstallationState);
                Assert.Equal("DiskSpace", package.prodSettings.PreInstall.UnfulfilledRequirementType);
                // The delta is the shortfall and must be positive.
                Assert.True(long.Parse(package.prodSettings.PreInstall.UnfulfilledRequirementDelta) > 0);
                TestProgram.WaitForRequest("package=hungry", "event=ProductDiscarded", "requirement_type=DiskSpace", "requirement_delta=");
            }
        }

        [Fact]
        public void WithNoProductTheProgressPageIsDoneAtOnce()
        {
            // A response with an empty Products list.
            using (new TestProgram("-local", TestProgram.Response()))
            {
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<ZenveNo.FrmFinishPage>();
            }
        }
    }
}
