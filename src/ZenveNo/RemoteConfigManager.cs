/*
 * Fetches configuration, checks it and feeds it into ConfigParser. The dynamic path sends a GET to
 * a URL built from the configured base, the ACNM value and the version in the running module's
 * file name. It stores each child element of the reply as a config value, then re-resolves and
 * validates settings. The remote path takes its response from an embedded example, a local file or
 * a JSON POST, and validates it against a downloaded or embedded XSD. It then hands the result to
 * ConfigParser and the package manager, and async wrappers report each boolean result to a
 * callback.
 */
using ZenveNo.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenveNo
{
    public class RemoteConfigManager
    {
        private const string PROTOCOL_VERSION = "1.0";

        private readonly RemoteConfigClient remoteConfigClient;
        /// <summary>
        /// Last document that SetResponse parsed successfully; a failed response leaves it
        /// unchanged, and it is still passed to ConfigParser.
        /// </summary>
        private XmlDocument remoteConfig;
        private XmlSchemaSet responseSchemaSet;
        /// <summary>
        /// Set by PostRequest before its empty check, so it holds the last attempted URL even when
        /// no request was sent.
        /// </summary>
        private string remoteConfigUrl;
        private static RemoteConfigManager instance;

        public static RemoteConfigManager GetManager()
        {
            if (instance == null)
            {
                instance = new RemoteConfigManager();
            }

            return instance;
        }

        public bool ValidateFromServer 
        { 
            get; 
            set; 
        } = true;

        public RemoteConfigManager()
        {
            remoteConfigClient = new RemoteConfigClient();
            responseSchemaSet = new XmlSchemaSet();
        }

        public string VersionFromFileName(string fileName)
        {
            var pattern = "_v([0-9]\\.{0,1}){9,9}[0-9]";
            var value = Regex.Match(fileName, pattern, RegexOptions.IgnoreCase | RegexOptions.RightToLeft).Value;
            if(value.Length > 0)
            {
                value = value.Substring(1);
            }
            return value;
        }

        /// <summary>
        /// Runs the synchronous load on a task, so the callback runs on the task's thread rather
        /// than the caller's.
        /// </summary>
        public void LoadDynamicConfig(Action<bool> OnLoadDynamicConfig)
        {
            Task.Factory.StartNew(() =>
            {
                OnLoadDynamicConfig(LoadDynamicConfig());
            });
        }

        public bool LoadDynamicConfig()
        {
            return LoadDynamicConfig_inner(false);
        }

        public bool LoadDynamicConfigEscape()
        {
            return LoadDynamicConfig_inner(true);
        }

        /// <summary>
        /// Returns true only when download and parse succeed and ConfigValidator reports no errors;
        /// with toEscape set, elements whose names contain "URL_" are percent-decoded before being
        /// stored.
        /// </summary>
        private bool LoadDynamicConfig_inner(bool toEscape) 
        {
            bool success = false;

            try
            {
                string dynamicConfigUrl = ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.URL_DYNAMIC_CONFIG, "");
                if (!string.IsNullOrEmpty(dynamicConfigUrl))
                {
                    // A request is made only when the executable's name carries a version;
                    // otherwise nothing is fetched and success stays false. A base B, ACNM value A
                    // and version V give B/A/V, and the slash after B is added only if B lacks
                    // one.
                    string moduleName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.ModuleName);
                    string version = VersionFromFileName(moduleName);
                    if (!string.IsNullOrEmpty(version))
                    {
                        dynamicConfigUrl = dynamicConfigUrl + (dynamicConfigUrl.EndsWith("/")?"":"/");
                        dynamicConfigUrl = dynamicConfigUrl + ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.ACNM, "");
                        dynamicConfigUrl = dynamicConfigUrl + "/" + version;
                        var client = new RemoteConfigClient();
                        var request = (HttpWebRequest)WebRequest.Create(dynamicConfigUrl);
                        request.UserAgent = CommunicationUtils.GetUA();

                        string response = client.SendRequest(request, "");

                        XmlDocument responseDoc = new XmlDocument();
                        responseDoc.XmlResolver = null;
                        // Removes literal backslash-r and backslash-n character pairs from the
                        // text, not real line breaks.
                        var respText = response.Replace("\\r", "").Replace("\\n", "");
                        responseDoc.LoadXml(respText);
                        // Each direct child of the root becomes one config entry named after the
                        // element, and its inner XML, including any markup, becomes the value.
                        foreach (XmlNode confElement in responseDoc.DocumentElement.ChildNodes)
                        {
                            string cont = confElement.InnerXml;
                            if (toEscape && confElement.Name.Contains("URL_"))
                            {
                                cont = Uri.UnescapeDataString(confElement.InnerXml);
                            }
                            ConfigParser.GetConfig().SetConfigValue(confElement.Name, cont);
                        }

                        success = true;
                    }
                }
            } 
            catch (Exception)
            {

            }

            // Runs even after a failed or skipped download, so settings are always re-resolved and
            // validated; any validator message turns the result false.
            ConfigParser.GetConfig().ResolveSettings();
            var configValidator = new ConfigValidator();
            var validateStr = configValidator.Validate();
            success &= (string.IsNullOrEmpty(validateStr));

            if (success)
            {
                FormPageManager.GetManager().RefreshForms();
            }

            return success;
        }

        public string GetRemoteConfigUrl()
        {
            return remoteConfigUrl;
        }

        public void LoadRemoteConfig(Action<bool> OnLoadRemoteConfig)
        {
            Task.Factory.StartNew(() =>
            {
                OnLoadRemoteConfig(LoadRemoteConfig());
            });
        }

        /// <summary>
        /// Chooses the source in this order: the "inner" switch loads the embedded example, an
        /// existing "local" path loads that file, and otherwise the config is POSTed for. CmdParams
        /// must already be set through CmdReader.GetReader.
        /// </summary>
        public bool LoadRemoteConfig()
        {
            bool success = true;

            if (CmdReader.CmdParams.ContainsKey("inner"))
            {
                var stream = ResourcesUtils.GetEmbeddedResourceStream(ResourcesUtils.libraryAssembly, "remote_response_example.xml");
                using (stream)
                {
                    // A missing resource passes an empty string, which ValidateResponse accepts
                    // but LoadXml rejects, so the result is false.
                    success = SetResponse(stream != null ? new StreamReader(stream).ReadToEnd() : "");
                }
            }
            else if (CmdReader.CmdParams.ContainsKey("local") && File.Exists(CmdReader.CmdParams["local"]))
            {
                success = SetResponse(File.ReadAllText(CmdReader.CmdParams["local"]));
            }
            else
            {
                success = SetResponse(PostRequest());
            }

            return success;
        }

        /// <summary>
        /// Builds the JSON body by concatenating config values, host data and the debug entry, then
        /// POSTs it to URL_REMOTE_CONFIG. An empty URL returns an empty string, which SetResponse
        /// treats as a failed load.
        /// </summary>
        public string PostRequest()
        {
            remoteConfigUrl = ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.URL_REMOTE_CONFIG, "");
            if (string.IsNullOrEmpty(remoteConfigUrl))
            {
                return string.Empty;
            }

            var protocol = "\"protocol\": {\"version\": \"" + PROTOCOL_VERSION + "\"}";
            var platform = string.Format("\"platform\": {{\"version\": \"{0}\"}}", ResourcesUtils.libraryAssembly.GetName().Version);
            var account = "\"account\": {\"name\":\"" + ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.ACNM, "") + "\"," +
                    "\"product\":\"" + ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.PRODUCT, "") + "\"," +
                    "\"schema\":\"" + ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.SCHEMA, "") + "\"}";
            var host = "\"host\": {\"activity_id\":\"" + ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.ACTIVITY_ID, "") + "\"," +
                    "\"os_version\":\"" + HardwareUtils.Instance.OsName() + "\"," +
                    "\"locale\":\"" + ConfigParser.GetConfig().LocaleCode + "\"}";

            var debugData = new Dictionary<string, string>();
            AnalyticsManager.GetManager().AddDebugParams(debugData);
            // The debug entry is inserted as raw JSON, so AddDebugParams must add a "debug" key or
            // the indexer throws KeyNotFoundException.
            var debug = "\"debug\": " + debugData["debug"];

            var jsonData = "{" + protocol + "," + platform + "," + account + "," + host + "," + debug + "}";

            var request = (HttpWebRequest)WebRequest.Create(remoteConfigUrl);
            request.ContentType = "application/json; charset=utf-8";
            request.UserAgent = CommunicationUtils.GetUA();
            request.Method = "POST";
            request.ContentLength = Encoding.ASCII.GetBytes(jsonData).Length;

            return remoteConfigClient.SendRequest(request, jsonData);
        }

        /// <summary>
        /// Returns an empty string for empty input, when no schema could be loaded, or when
        /// validation passes; otherwise it returns one "Line N, Position M: message" line per
        /// schema error. Malformed XML throws from XDocument.Parse, outside the try.
        /// </summary>
        public string ValidateResponse(string xmlToCheck)
        {
            string errorMsg = string.Empty;

            if(string.IsNullOrEmpty(xmlToCheck))
            {
                return errorMsg;
            }

            XDocument xDoc = XDocument.Parse(xmlToCheck, LoadOptions.PreserveWhitespace | LoadOptions.SetLineInfo);

            try
            {
                using (WebClient client = new WebClient())
                {
                    var xmlns = XmlParser.GetStringAttribute(XmlParser.ToXmlNode(xDoc.Root), "RemoteConfiguration", "xmlns:xs");
                    XmlReaderSettings settings = new XmlReaderSettings();
                    responseSchemaSet = new XmlSchemaSet();
                    Stream schemaStream = null;

                    // The server schema is fetched only when ValidateFromServer is true and the
                    // attribute is a well-formed URI. A WebException leaves the stream null, so
                    // the embedded response_schema.xsd is used instead.
                    if (ValidateFromServer && !string.IsNullOrWhiteSpace(xmlns) && Uri.IsWellFormedUriString(xmlns, UriKind.RelativeOrAbsolute))
                    {
                        try
                        {
                            schemaStream = client.OpenRead(xmlns);
                        }
                        catch (WebException)
                        {
                        }
                    }

                    if (schemaStream == null)
                    {
                        schemaStream = ResourcesUtils.GetEmbeddedResourceStream(ResourcesUtils.libraryAssembly, "response_schema.xsd");
                    }

                    if (schemaStream != null)
                    {
                        using (schemaStream)
                        using (var schemaReader = XmlReader.Create(schemaStream, settings))
                        {
                            responseSchemaSet.Add(string.Empty, schemaReader);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // With no schema loaded, validation is skipped and the response counts as valid.
            if (responseSchemaSet.Count == 0) 
            {
                return string.Empty;
            }

            xDoc.Validate(responseSchemaSet, (o, e) => 
            {
                errorMsg += "Line " + e.Exception.LineNumber + ", Position " + e.Exception.LinePosition + ": " + e.Message + Environment.NewLine;
            });

            return errorMsg;
        }

        /// <summary>
        /// Success needs an empty validation result and a successful LoadXml; exceptions from
        /// either are swallowed.
        /// </summary>
        public bool SetResponse(string remoteConfigStr)
        {
            bool success = false;

            try
            {
                if(ValidateResponse(remoteConfigStr) == "")
                { 
                    remoteConfig = new XmlDocument();
                    remoteConfig.XmlResolver = null;
                    remoteConfig.LoadXml(remoteConfigStr);
                    success = true;
                }
            }
            catch (Exception) 
            {
            }

            // Runs whether or not parsing succeeded, so on failure ConfigParser receives the
            // previous document, or null if none was loaded yet.
            ConfigParser.GetConfig().AddRemoteConfig(remoteConfig);

            // When a package manager is present, it must be a PackageManagerPro or the cast throws
            // InvalidCastException.
            if (ZenveNoManager.GetManager().packageManager != null)
            {
                ((PackageManagerPro)ZenveNoManager.GetManager().packageManager).HandleRemoteConfigResponse();
            }

            return success;
        }

        public void UpdateConfig()
        {
        }
    }
}
