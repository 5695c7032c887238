using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using DotWrapper.Components;
using DotWrapper.Utils;

namespace ZenveNo
{
    /// <summary>
    /// One product: checked, downloaded and, when optional, run on its own thread once Activate
    /// starts it. The main product runs at FinalizeInstaller(true).
    /// </summary>
    public class InstallationPackage
    {
        public enum State
        {
            Pending,
            DownloadStart,
            DownloadEnd,
            RunStart,
            RunEnd,
            Retry,
            Error,
            Skipped,
            Discard
        }

        private readonly ProductSettings settings;
        private string filePath;
        private int downloadPercent;
        private int activated;
        private int runStarted;
        private bool retried;
        internal bool accepted;

        public string Name;
        public bool isOptional;
        public string ErrorMessage = "";
        public string DwnldLink = "";
        public string FileHash = "";
        public long DwnldBytesTotal;
        public string RunParams;
        public int runErrorCode;
        public int runExitCode;
        public volatile bool firstDownloaded;

        public State InstallationState { get; private set; }

        public event Action<State> OnChangeState;
        public event Action OnUserQuit;
        public event Action OnInstallSuccess;
        public event Action<int, string> OnInstallFailed;

        public InstallationPackage(ProductSettings settings)
        {
            this.settings = settings;
            Name = settings.Name;
            isOptional = settings.IsOptional;
            RunParams = settings.RunParams;
        }

        /// <summary>
        /// Settled for the progress page: a main product downloaded, or any product run, skipped,
        /// discarded or failed.
        /// </summary>
        internal bool Settled => (!isOptional && InstallationState == State.DownloadEnd) || InstallationState == State.RunEnd
            || InstallationState == State.Skipped || InstallationState == State.Discard || InstallationState == State.Error;

        internal int Progress => InstallationState == State.DownloadStart ? downloadPercent
            : (InstallationState == State.Pending || InstallationState == State.Retry) ? 0 : 100;

        internal void SetState(State state)
        {
            InstallationState = state;
            OnChangeState?.Invoke(state);
            ProgressBarUpdater.Update();
        }

        internal void Activate()
        {
            if (InstallationState == State.Pending && Interlocked.Exchange(ref activated, 1) == 0)
            {
                new Thread(Install) { IsBackground = true }.Start();
            }
        }

        internal void AllowRetry()
        {
            if (InstallationState == State.Retry)
            {
                retried = true;
                activated = 0;
                SetState(State.Pending);
            }
        }

        internal void UserQuit()
        {
            OnUserQuit?.Invoke();
        }

        private void Install()
        {
            string folder = isOptional ? ConfigParser.GetConfig().GetConfigValue(ConfigConsts.WORK_DIR, "") : KnownFolders.GetPath(KnownFolder.Downloads);
            if (folder == "")
            {
                folder = Path.GetTempPath();
            }
            Directory.CreateDirectory(folder);
            if (!RequirementsMet(folder))
            {
                SetState(State.Discard);
                return;
            }
            if (isOptional && !accepted)
            {
                SetState(State.Skipped);
                return;
            }
            SetState(State.DownloadStart);
            string error = Download(folder);
            if (error != null)
            {
                if (!isOptional && !retried)
                {
                    SetState(State.Retry);
                    return;
                }
                ErrorMessage = error;
                SetState(State.Error);
                return;
            }
            SetState(State.DownloadEnd);
            if (isOptional && firstDownloaded)
            {
                Run();
            }
        }

        private bool RequirementsMet(string folder)
        {
            string value;
            if (!settings.PreInstall.Requirements.TryGetValue("DiskSpace", out value))
            {
                return true;
            }
            string fullPath = Path.GetFullPath(folder);
            DriveInfo drive = DriveInfo.GetDrives().Where(d => fullPath.StartsWith(d.Name)).OrderByDescending(d => d.Name.Length).First();
            long freeMegabytes = drive.AvailableFreeSpace / (1024 * 1024);
            long neededMegabytes = long.Parse(value);
            if (freeMegabytes >= neededMegabytes)
            {
                return true;
            }
            settings.PreInstall.UnfulfilledRequirementType = "DiskSpace";
            settings.PreInstall.UnfulfilledRequirementDelta = (neededMegabytes - freeMegabytes).ToString();
            return false;
        }

        /// <summary>
        /// Tries the URLs in order; returns null once one is saved, else the last failure's text.
        /// </summary>
        private string Download(string folder)
        {
            string error = "No download URL";
            foreach (string url in settings.DownloadURLs)
            {
                try
                {
                    string path = Path.Combine(folder, isOptional ? Path.GetFileName(new Uri(url).LocalPath) : ConfigParser.GetConfig().GetConfigValue("PRODUCT_FILE_NAME", ""));
                    using (WebResponse response = WebRequest.Create(url).GetResponse())
                    using (Stream input = response.GetResponseStream())
                    using (FileStream output = File.Create(path))
                    using (MD5 md5 = MD5.Create())
                    {
                        byte[] buffer = new byte[65536];
                        long total = 0;
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            md5.TransformBlock(buffer, 0, read, null, 0);
                            total += read;
                            int percent = response.ContentLength > 0 ? (int)(total * 100 / response.ContentLength) : 0;
                            if (percent != downloadPercent)
                            {
                                downloadPercent = percent;
                                ProgressBarUpdater.Update();
                            }
                        }
                        md5.TransformFinalBlock(buffer, 0, 0);
                        FileHash = BitConverter.ToString(md5.Hash).Replace("-", "").ToLower();
                        DwnldBytesTotal = total;
                        DwnldLink = url;
                        filePath = path;
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    error = url + ": " + ex.Message;
                }
            }
            return error;
        }

        private void Run()
        {
            if (Interlocked.Exchange(ref runStarted, 1) != 0)
            {
                return;
            }
            SetState(State.RunStart);
            string errorText = null;
            try
            {
                using (Process process = Process.Start(filePath, RunParams))
                {
                    process.WaitForExit();
                    runExitCode = process.ExitCode;
                }
            }
            catch (Win32Exception ex)
            {
                runErrorCode = ex.NativeErrorCode;
                errorText = ex.Message;
            }
            SetState(State.RunEnd);
            if (errorText == null && runExitCode == 0)
            {
                OnInstallSuccess?.Invoke();
            }
            else
            {
                OnInstallFailed?.Invoke(errorText != null ? runErrorCode : runExitCode, errorText ?? "Exit code " + runExitCode);
            }
        }

        /// <summary>
        /// Starts the downloaded main product without waiting for it.
        /// </summary>
        internal void Launch()
        {
            if (isOptional || InstallationState != State.DownloadEnd)
            {
                return;
            }
            SetState(State.RunStart);
            try
            {
                Process.Start(filePath, RunParams);
            }
            catch (Win32Exception ex)
            {
                runErrorCode = ex.NativeErrorCode;
            }
            SetState(State.RunEnd);
            OnInstallSuccess?.Invoke();
        }

        public bool HandleFisrtDownloadEnded(object sender, EventArgs e)
        {
            firstDownloaded = true;
            if (InstallationState == State.DownloadEnd)
            {
                new Thread(Run) { IsBackground = true }.Start();
            }
            return true;
        }
    }

    public enum ProgressState
    {
        RUNNING,
        ERROR,
        DONE
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressState state;
    }

    /// <summary>
    /// Shows the overall progress on the progress page and tells it when every package has
    /// settled (DONE, raised once for each page shown) or a main product failed (ERROR).
    /// </summary>
    public static class ProgressBarUpdater
    {
        private static ProgressBarEx totalBar;
        private static ProgressBarEx currentBar;
        private static Control retryButton;
        private static Action<ProgressEventArgs> onProgressUpdate;
        private static readonly object doneLock = new object();
        private static bool doneRaised;

        public static event Action<ProgressEventArgs> OnProgressUpdate
        {
            add
            {
                onProgressUpdate -= value;
                onProgressUpdate += value;
            }
            remove
            {
                onProgressUpdate -= value;
            }
        }

        public static void SetComponents(ProgressBarEx total, ProgressBarEx current, Control status, Control retry, Control next)
        {
            totalBar = total;
            currentBar = current;
            retryButton = retry;
            doneRaised = false;
        }

        public static void RetryClicked()
        {
            foreach (InstallationPackage package in ZenveNoManager.GetManager().packageManager.Packages.Values.ToList())
            {
                package.AllowRetry();
            }
        }

        internal static void Update()
        {
            Form window = DotWrapper.Program.FrmParent;
            if (totalBar == null || window == null || !window.IsHandleCreated)
            {
                return;
            }
            List<InstallationPackage> packages = ZenveNoManager.GetManager().packageManager.Packages.Values.ToList();
            int percent = packages.Count == 0 ? 100 : (int)packages.Average(p => p.Progress);
            bool retry = packages.Any(p => p.InstallationState == InstallationPackage.State.Retry);
            ProgressState state = ProgressState.RUNNING;
            if (retry || packages.Any(p => !p.isOptional && p.InstallationState == InstallationPackage.State.Error))
            {
                state = ProgressState.ERROR;
            }
            else if (packages.All(p => p.Settled))
            {
                lock (doneLock)
                {
                    if (doneRaised)
                    {
                        return;
                    }
                    doneRaised = true;
                }
                state = ProgressState.DONE;
            }
            ProgressBarEx bar = totalBar;
            ProgressBarEx current = currentBar;
            Control retryControl = retryButton;
            window.BeginInvoke(new MethodInvoker(() =>
            {
                if (!bar.IsDisposed)
                {
                    bar.Value = percent;
                    current.Value = percent;
                    retryControl.Visible = retry;
                }
                onProgressUpdate?.Invoke(new ProgressEventArgs { state = state });
            }));
        }
    }
}
