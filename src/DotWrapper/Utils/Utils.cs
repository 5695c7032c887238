using System;
using System.IO;
using System.Threading;
using ZenveNo;

namespace DotWrapper.Utils
{
    public class LanguageViewModel
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Runs work on its own thread, then done on the thread that called Start.
    /// </summary>
    public class ThreadedExecuter<T>
    {
        private readonly Func<T> work;
        private readonly Action<T> done;
        private ApartmentState apartmentState = ApartmentState.MTA;

        public bool IsBackground { get; set; }

        public ThreadedExecuter(Func<T> work, Action<T> done)
        {
            this.work = work;
            this.done = done;
        }

        public void SetApartmentState()
        {
            apartmentState = ApartmentState.STA;
        }

        public void Start()
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            Thread thread = new Thread(() =>
            {
                T result = work();
                context.Post(state => done(result), null);
            });
            thread.SetApartmentState(apartmentState);
            thread.IsBackground = IsBackground;
            thread.Start();
        }
    }

    public static class CustomUtils
    {
        public static void FirePixel()
        {
            CommunicationUtils.SendInBackground(ConfigParser.GetConfig().GetConfigValue("URL_PIXEL", ""));
        }
    }

    public enum KnownFolder
    {
        Downloads
    }

    public static class KnownFolders
    {
        public static string GetPath(KnownFolder knownFolder)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), knownFolder.ToString());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}

namespace DotWrapper
{
    public class ResponsesModel
    {
        public bool Dynamic { get; set; }

        public bool Remote { get; set; }
    }
}
