using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DotWrapper;
using DotWrapper.Utils;
using ZenveNo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DotWrapper.Tests
{
    /// <summary>
    /// Runs the program in this process as Program.Main joins it, on its own STA thread, against
    /// the stub server on localhost:8123. Each start clears the engine's singletons first.
    /// </summary>
    public class TestProgram : IDisposable
    {
        /// <summary>
        /// The stub server writes one line per request here. Each start empties it.
        /// </summary>
        public static readonly string StubLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stub-requests.log");
        public static readonly string ProductLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stub-product.log");
        /// <summary>
        /// Argument arrays for Main, taken one at a time by the single window thread.
        /// </summary>
        private static readonly BlockingCollection<string[]> starts = new BlockingCollection<string[]>();
        /// <summary>
        /// Set while no run is going. It starts set, so the first start does not wait.
        /// </summary>
        private static readonly ManualResetEventSlim idle = new ManualResetEventSlim(true);
        private static Process stubServer;
        private static Thread uiThread;

        public TestProgram(params string[] args)
        {
            if (stubServer == null)
            {
                // Started once per test process, on port 8123, logging to StubLog.
                stubServer = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StubServer.exe"), "8123 \"" + StubLog + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                AppDomain.CurrentDomain.DomainUnload += (s, e) => stubServer.Kill();
                // Gives the server time to listen before the first run sends requests.
                Thread.Sleep(1500);
            }
            if (uiThread == null)
            {
                // One window thread for every run: Mono's WindowsFormsSynchronizationContext posts
                // through a control made on the first thread that used it.
                MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                uiThread = new Thread(() =>
                {
                    foreach (string[] startArgs in starts.GetConsumingEnumerable())
                    {
                        // Main returns when the window's message loop ends, which frees the next
                        // start.
                        main.Invoke(null, new object[] { startArgs });
                        idle.Set();
                    }
                });
                uiThread.SetApartmentState(ApartmentState.STA);
                // Background, so the blocked consumer thread does not keep the test process alive.
                uiThread.IsBackground = true;
                uiThread.Start();
            }
            // Waits for the previous run's Main to return before state is reset under it.
            Assert.True(idle.Wait(20000), "the last run did not end");
            idle.Reset();
            // The stub product writes its command lines to ProductLog through this variable.
            Environment.SetEnvironmentVariable("STUB_PRODUCT_LOG", ProductLog);
            File.WriteAllText(StubLog, "");
            File.WriteAllText(ProductLog, "");
            foreach (FieldInfo field in typeof(Program).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                // Clears the program's mutable static references so singletons are rebuilt per
                // run. Readonly, const and value-type fields, the language list (cleared below
                // instead) and fields of open generic types are left alone.
                if (!field.IsInitOnly && !field.IsLiteral && !field.FieldType.IsValueType && field.FieldType != typeof(List<LanguageViewModel>) && !field.DeclaringType.ContainsGenericParameters)
                {
                    field.SetValue(null, null);
                }
            }
            Program.Langs.Clear();
            starts.Add(args);
            // Returns only once the window is shown, so tests can Invoke on it at once.
            WaitFor(() => Program.FrmParent != null && Program.FrmParent.IsHandleCreated && Program.FrmParent.Visible);
        }

        public static string StubFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// A product of a remote response; extra follows RunParams in the schema's order.
        /// </summary>
        public static string Product(string name, bool optional, string file, string extra = "")
        {
            // bool.ToString gives "True"/"False", while xs:boolean takes lower case. A null file
            // leaves DownloadURLs empty.
            return "<Product><StaticData><Name>" + name + "</Name><IsOptional>" + optional.ToString().ToLower() + "</IsOptional><DownloadURLs>"
                + (file == null ? "" : "<URL>http://localhost:8123/files/" + file + "</URL>") + "</DownloadURLs><RunParams>/S</RunParams>" + extra + "</StaticData></Product>";
        }

        /// <summary>
        /// Writes a remote response with these products and returns its path, for -local.
        /// </summary>
        public static string Response(params string[] products)
        {
            // A new file per call, so runs never read each other's responses.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<RemoteConfiguration xmlns:xs=\"http://localhost:8123/response_schema.xsd\"><ClientData><CountryCode>DE</CountryCode></ClientData><Products>"
                + string.Concat(products) + "</Products></RemoteConfiguration>");
            return path;
        }

        /// <summary>
        /// NEXT on the splash page, then NEXT on the welcome page.
        /// </summary>
        public static void PassWelcome()
        {
            Click("btnNext");
            WaitForPage<ZenveNo.FrmWelcomePage>();
            Click("btnNext");
        }

        public static void UseDynamicConfig()
        {
            typeof(Program).GetField("UseDynamic", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        }

        public static T Invoke<T>(Func<T> func)
        {
            // Runs on the window thread and blocks until done; the result comes back as object.
            return (T)Program.FrmParent.Invoke(func);
        }

        public static void Invoke(Action action)
        {
            Program.FrmParent.Invoke(action);
        }

        /// <summary>
        /// Polls the condition until it holds, failing after 20 seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!Holds(condition))
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Checks the condition on the window's thread, or here once the run has ended.
        /// </summary>
        private static bool Holds(Func<bool> condition)
        {
            // Once the run has ended there is no message loop to invoke on, so the condition is
            // checked on this thread.
            if (idle.IsSet)
            {
                return condition();
            }
            Form window = Program.FrmParent;
            // A window without a handle, or a disposed one, cannot take Invoke, so it counts as
            // not yet holding.
            return window != null && window.IsHandleCreated && !window.IsDisposed && Invoke(condition);
        }

        /// <summary>
        /// The current page is the single control in pnlContent.
        /// </summary>
        public static Form Page => Invoke(() => (Form)Program.FrmParent.pnlContent.Controls[0]);

        public static Dictionary<string, InstallationPackage> Packages => ZenveNoManager.GetManager().packageManager.Packages;

        public static void WaitForPage<TPage>()
        {
            // A count of exactly one excludes the moment when pages are being swapped.
            WaitFor(() => Program.FrmParent.pnlContent.Controls.Count == 1 && Program.FrmParent.pnlContent.Controls[0].GetType() == typeof(TPage));
        }

        public static void WaitUntilClosed()
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!Program.FrmParent.IsDisposed && Program.FrmParent.Visible)
            {
                Assert.True(DateTime.Now < end, "the window stays open");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Waits for a line of the stub server's log that contains every given part.
        /// </summary>
        public static string WaitForRequest(params string[] parts)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            string line;
            while ((line = StubRequests().FirstOrDefault(l => parts.All(l.Contains))) == null)
            {
                Assert.True(DateTime.Now < end, "no request " + string.Join(" ", parts));
                Thread.Sleep(100);
            }
            return line;
        }

        public static Control Find(string name)
        {
            // Searches nested controls; First throws when no control has that name.
            return Invoke(() => Page.Controls.Find(name, true).First());
        }

        public static string Text(string name)
        {
            return Invoke(() => Find(name).Text);
        }

        public static void Click(string name)
        {
            Control control = Find(name);
            // OnClick is raised directly, so any control type can be clicked, not only buttons.
            Invoke(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty }));
        }

        public static string[] StubRequests()
        {
            return File.Exists(StubLog) ? File.ReadAllLines(StubLog) : new string[0];
        }

        public void Dispose()
        {
            if (Program.FrmParent != null && !Program.FrmParent.IsDisposed)
            {
                try
                {
                    // Ends the message loop on the window thread so Main returns and idle is set.
                    // The window may close between the check and the call, so failures are
                    // ignored.
                    Invoke(() => Application.ExitThread());
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
