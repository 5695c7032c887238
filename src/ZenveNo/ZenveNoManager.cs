using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace ZenveNo
{
    public class ZenveNoManager
    {
        private static ZenveNoManager instance;
        private bool finalized;

        public PackageManager packageManager;

        public static ZenveNoManager GetManager()
        {
            if (instance == null)
            {
                instance = new ZenveNoManager();
            }
            return instance;
        }

        public void InitInstaller(string[] args, Assembly assembly)
        {
            CmdReader.GetReader(args);
            ResourcesUtils.libraryAssembly = assembly;
            XmlDocument config = new XmlDocument();
            config.Load(ResourcesUtils.GetEmbeddedResourceStream(assembly, "config.xml"));
            ConfigParser.GetConfig().ReplaceSection("Config", config);
            if (ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.ACTIVITY_ID, "") == "")
            {
                ConfigParser.GetConfig().SetConfigValue(ConfigConstsPro.ACTIVITY_ID, Guid.NewGuid().ToString());
            }
            packageManager = new PackageManagerPro();
        }

        /// <summary>
        /// Starts every package that is still waiting, each on its own thread.
        /// </summary>
        public void Activate()
        {
            foreach (InstallationPackage package in packageManager.Packages.Values.ToList())
            {
                package.Activate();
            }
            ProgressBarUpdater.Update();
        }

        public void FinalizeInstaller(bool launch)
        {
            if (finalized)
            {
                return;
            }
            finalized = true;
            foreach (InstallationPackage package in packageManager.Packages.Values.ToList())
            {
                if (launch)
                {
                    package.Launch();
                }
                else
                {
                    package.UserQuit();
                }
            }
            CommunicationUtils.WaitForSends(5000);
        }
    }

    public static class ResourcesUtils
    {
        public static Assembly libraryAssembly;

        /// <summary>
        /// "-key value" gives key -> value; a -key followed by another -key or by nothing gives
        /// key -> "". Keys are lower-cased.
        /// </summary>
        public static Dictionary<string, string> GetCmdAsDictionary(string[] args)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("-"))
                {
                    continue;
                }
                bool hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("-");
                result[args[i].TrimStart('-').ToLower()] = hasValue ? args[++i] : "";
            }
            return result;
        }

        public static Stream GetEmbeddedResourceStream(Assembly assembly, string name)
        {
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(name));
            return resource != null ? assembly.GetManifestResourceStream(resource) : null;
        }

        public static bool EmbeddedResourceExists(Assembly assembly, string name)
        {
            return GetEmbeddedResourceStream(assembly, name) != null;
        }
    }
}
