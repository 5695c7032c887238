using ZenveNo;
using Xunit;
using State = ZenveNo.InstallationPackage.State;

namespace DotWrapper.Tests
{
    public class OfferTests
    {
        [Fact]
        public void OffersAreShownInTurnAndADeclinedOneIsSkipped()
        {
            using (new TestProgram())
            {
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<FrmOptionalPage>();
                Assert.Equal("Try Demo Cleaner", TestProgram.Text("txtTitle"));
                Assert.Equal("ACCEPT", TestProgram.Text("btnNext"));
                TestProgram.Click("btnNext");
                Assert.Equal("Try Demo Browser", TestProgram.Text("txtTitle"));
                TestProgram.Click("btnDecline");
                // The progress page can give way to the finish page between two looks.
                TestProgram.WaitForPage<ZenveNo.FrmFinishPage>();

                InstallationPackagePro cleaner = (InstallationPackagePro)TestProgram.Packages["cleaner"];
                InstallationPackagePro browser = (InstallationPackagePro)TestProgram.Packages["browser"];
                Assert.Equal(State.Skipped, browser.InstallationState);
                Assert.NotEqual(State.Skipped, cleaner.InstallationState);
                // Positions count from 1 in the order the offers were shown.
                Assert.Equal("1", cleaner.pkgParams["position"]);
                Assert.Equal("2", browser.pkgParams["position"]);
                // The skip report must carry the declined offer's own position.
                TestProgram.WaitForRequest("package=browser", "position=2", "event=InstallSkipped");
            }
        }

        [Fact]
        public void WithNoLayoutTheOffersPageIsPassedOverAndTheOptionalProductIsNotInstalled()
        {
            // A -local response whose products have no page layout.
            using (new TestProgram("-local", TestProgram.Response(TestProgram.Product("main", false, "main.exe"), TestProgram.Product("plain", true, "plain.exe"))))
            {
                TestProgram.PassWelcome();
                TestProgram.WaitForPage<ZenveNo.FrmFinishPage>();
                // With no page designs the offers page is expected to be skipped entirely.
                Assert.Empty(ZenveNoManager.GetManager().packageManager.productLayoutManager.PageDesigns);
                // The optional product may reach Skipped only after the finish page shows, so poll
                // for it.
                TestProgram.WaitFor(() => TestProgram.Packages["plain"].InstallationState == State.Skipped);
                Assert.DoesNotContain(TestProgram.StubRequests(), l => l.Contains("plain.exe"));
            }
        }
    }
}
