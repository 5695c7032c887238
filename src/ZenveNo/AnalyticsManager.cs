using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;

namespace ZenveNo
{
    /// <summary>
    /// Sends reports by GET to URL_ANALYTICS: the base params with each report's own.
    /// </summary>
    public class AnalyticsManager
    {
        private static AnalyticsManager instance;
        private readonly Dictionary<string, string> baseParams = new Dictionary<string, string>();

        public static AnalyticsManager GetManager()
        {
            if (instance == null)
            {
                instance = new AnalyticsManager();
            }
            return instance;
        }

        public static void AddParam(Dictionary<string, string> dict, string key, string value, bool overwrite)
        {
            lock (dict)
            {
                if (overwrite || !dict.ContainsKey(key))
                {
                    dict[key] = value;
                }
            }
        }

        public void AddBaseParam(string key, string value, bool overwrite)
        {
            AddParam(baseParams, key, value, overwrite);
        }

        public void AddDebugParams(Dictionary<string, string> dict)
        {
            string debug = "{\"version\": \"" + Assembly.GetExecutingAssembly().GetName().Version + "\", " +
                "\"os\": \"" + HttpUtility.JavaScriptStringEncode(HardwareUtils.Instance.OsName()) + "\", " +
                "\"command_line\": \"" + HttpUtility.JavaScriptStringEncode(Environment.CommandLine) + "\"}";
            AddParam(dict, "debug", debug, true);
        }

        public void Report(Dictionary<string, string> dict)
        {
            Dictionary<string, string> all;
            lock (baseParams)
            {
                all = new Dictionary<string, string>(baseParams);
            }
            lock (dict)
            {
                foreach (KeyValuePair<string, string> param in dict)
                {
                    all[param.Key] = param.Value;
                }
            }
            string query = string.Join("&", all.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value)));
            CommunicationUtils.SendInBackground(ConfigParser.GetConfig().GetConfigValue("URL_ANALYTICS", "") + "?" + query);
        }

        /// <summary>
        /// Reports a product that got no package.
        /// </summary>
        public void HandleDiscardPackage(ProductSettings settings)
        {
            Dictionary<string, string> discardParams = new Dictionary<string, string>(((ProductSettingsPro)settings.Other).AnalyticsParams);
            discardParams["package"] = settings.Name;
            discardParams["event"] = "ProductDiscarded";
            Report(discardParams);
        }
    }

    public static class CommunicationUtils
    {
        private static int sending;

        public static string GetUA()
        {
            return ConfigParser.GetConfig().GetConfigValue(ConfigConsts.PRODUCT_TITLE, "") + "/" +
                Assembly.GetExecutingAssembly().GetName().Version + " (" + HardwareUtils.Instance.OsName() + ")";
        }

        public static void SendFeedback(int step)
        {
            ConfigParser config = ConfigParser.GetConfig();
            SendInBackground(config.GetConfigValue("URL_FEEDBACK", "") + "?step=" + step +
                "&acnm=" + HttpUtility.UrlEncode(config.GetConfigValue(ConfigConstsPro.ACNM, "")) +
                "&activity_id=" + HttpUtility.UrlEncode(config.GetConfigValue(ConfigConstsPro.ACTIVITY_ID, "")));
        }

        /// <summary>
        /// GETs url on a background thread; a failure is dropped.
        /// </summary>
        internal static void SendInBackground(string url)
        {
            Interlocked.Increment(ref sending);
            new Thread(() =>
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.UserAgent = GetUA();
                    new Infrastructure.RemoteConfigClient().SendRequest(request, "");
                }
                catch (Exception)
                {
                }
                Interlocked.Decrement(ref sending);
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Waits, at most timeout milliseconds, until no send is on its way.
        /// </summary>
        internal static void WaitForSends(int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (sending > 0 && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
        }
    }

    public class HardwareUtils
    {
        public static readonly HardwareUtils Instance = new HardwareUtils();

        public string OsName()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}

namespace ZenveNo.Infrastructure
{
    public class RemoteConfigClient
    {
        /// <summary>
        /// Writes body (ASCII) when there is one and returns the answer; "" when the server cannot
        /// be reached or answers with an error.
        /// </summary>
        public string SendRequest(HttpWebRequest request, string body)
        {
            try
            {
                if (!string.IsNullOrEmpty(body))
                {
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(body);
                    using (System.IO.Stream stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException)
            {
                return "";
            }
        }
    }
}
