using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ZenveNo;
using Xunit;
using State = ZenveNo.InstallationPackage.State;

namespace DotWrapper.Tests
{
    public class PackageRuleTests
    {
        /// <summary>
        /// Built through the engine's packageManager, like packages from a response. Every package
        /// gets /rule, so the product log shows runs made by these tests.
        /// </summary>
        private static InstallationPackagePro NewPackage(string name, bool optional, params ProductEvent[] events)
        {
            ProductSettings settings = new ProductSettings
            {
                Name = name,
                IsOptional = optional,
                RunParams = "/rule",
                DownloadURLs = { "http://localhost:8123/files/" + name + ".exe" },
                ProductEvents = events.ToList(),
                Other = new ProductSettingsPro { AnalyticsParams = new Dictionary<string, string>() }
            };
            return (InstallationPackagePro)ZenveNoManager.GetManager().packageManager.CreatePackage(settings);
        }

        private static ProductEvent ReportOn(string trigger, string type)
        {
            // "Triger" is the member name as it stands.
            return new ProductEvent { Name = "reportOn", Triger = trigger, Type = type };
        }

        [Fact]
        public void AnAcceptedOfferRunsOnlyAfterTheFirstDownload()
        {
            using (new TestProgram())
            {
                InstallationPackagePro offer = NewPackage("waiting", true);
                offer.accepted = true;
                offer.Activate();
                TestProgram.WaitFor(() => offer.InstallationState == State.DownloadEnd);
                // Half a second with no change shows the accepted offer holds at DownloadEnd until
                // OnFirstDownloadEnd is dispatched.
                Thread.Sleep(500);
                Assert.Equal(State.DownloadEnd, offer.InstallationState);

                EventManager.GetManager().DispatchEvent("OnFirstDownloadEnd", null);
                TestProgram.WaitFor(() => offer.InstallationState == State.RunEnd);
                Assert.Contains("waiting.exe /rule", File.ReadAllText(TestProgram.ProductLog));
            }
        }

        [Fact]
        public void APackageReportsOnceAndASkippedOneReportsNoQuit()
        {
            using (new TestProgram())
            {
                // Two report events on one package. Only the first, InstallSuccess, is expected to
                // be sent.
                InstallationPackagePro twice = NewPackage("twice", false, ReportOn("DownloadStart", "InstallSuccess"), ReportOn("DownloadEnd", "InstallFailed"));
                twice.SetState(State.DownloadStart);
                twice.SetState(State.DownloadEnd);
                TestProgram.WaitForRequest("package=twice", "event=InstallSuccess");

                InstallationPackagePro skipped = NewPackage("skipped", true);
                skipped.SetState(State.Skipped);
                // canReport is forced on, so only the Skipped state can stop the UserQuit report.
                skipped.canReport = true;
                skipped.UserQuit();

                // Gives a second report time to reach the log before the requests are counted.
                Thread.Sleep(1000);
                Assert.Single(TestProgram.StubRequests(), l => l.Contains("package=twice"));
                Assert.DoesNotContain(TestProgram.StubRequests(), l => l.Contains("package=skipped"));
            }
        }
    }
}
