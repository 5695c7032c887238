using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace ZenveNo
{
    /// <summary>
    /// One XmlDocument with the sections Config, Locale, RemoteConfiguration and SessionData.
    /// </summary>
    public class ConfigParser
    {
        private static ConfigParser instance;
        private readonly XmlDocument document = new XmlDocument();

        public static ConfigParser GetConfig()
        {
            if (instance == null)
            {
                instance = new ConfigParserPro();
            }
            return instance;
        }

        public string LocaleCode { get; set; }

        protected ConfigParser()
        {
            document.LoadXml("<Root><Config/><Locale/><RemoteConfiguration/><SessionData/></Root>");
        }

        public string GetStringValue(string xpath, string defaultValue)
        {
            lock (document)
            {
                XmlNode node = document.SelectSingleNode(xpath);
                return node != null ? node.InnerText : defaultValue;
            }
        }

        public void SetStringValue(string xpath, string value)
        {
            lock (document)
            {
                XmlNode node = document.DocumentElement;
                foreach (string name in xpath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    node = node[name] ?? node.AppendChild(document.CreateElement(name));
                }
                node.InnerText = value;
            }
        }

        public string GetConfigValue(string key, string defaultValue)
        {
            return GetStringValue("//Config/" + key, defaultValue);
        }

        public bool GetConfigValueAsBool(string key, bool defaultValue)
        {
            bool result;
            return bool.TryParse(GetConfigValue(key, ""), out result) ? result : defaultValue;
        }

        public virtual void SetConfigValue(string key, string value)
        {
            SetStringValue("//Config/" + key, value);
        }

        public string ParseConfigValue(string key, string value)
        {
            return HttpUtility.HtmlDecode(value);
        }

        /// <summary>
        /// Replaces each {KEY} in text by that Config value; an unknown key stays as it is.
        /// </summary>
        public string ResolveText(string text)
        {
            return Regex.Replace(text, @"\{(\w+)\}", match => GetConfigValue(match.Groups[1].Value, match.Value));
        }

        public void ResolveSettings()
        {
            lock (document)
            {
                foreach (XmlNode node in document.DocumentElement["Config"].ChildNodes.OfType<XmlElement>())
                {
                    node.InnerText = ResolveText(node.InnerText);
                }
            }
        }

        /// <summary>
        /// Puts the root element of doc in place of the section of that name; null empties it.
        /// </summary>
        public void ReplaceSection(string name, XmlDocument doc)
        {
            lock (document)
            {
                XmlNode section = document.CreateElement(name);
                if (doc != null && doc.DocumentElement != null)
                {
                    section = document.ImportNode(doc.DocumentElement, true);
                }
                document.DocumentElement.ReplaceChild(section, document.DocumentElement[name]);
            }
        }

        public void AddRemoteConfig(XmlDocument doc)
        {
            ReplaceSection("RemoteConfiguration", doc);
        }

        public List<ProductSettings> GetProductsSettings()
        {
            List<ProductSettings> result = new List<ProductSettings>();
            XmlNodeList products;
            lock (document)
            {
                products = document.SelectNodes("//RemoteConfiguration/Products/Product");
            }
            foreach (XmlNode product in products)
            {
                XmlNode staticData = product["StaticData"];
                ProductSettings settings = new ProductSettings
                {
                    Name = XmlParser.GetStringValue(staticData, "Name"),
                    IsOptional = XmlParser.GetStringValue(staticData, "IsOptional") == "true",
                    RunParams = XmlParser.GetStringValue(staticData, "RunParams"),
                    DownloadURLs = staticData.SelectNodes("DownloadURLs/URL").Cast<XmlNode>().Select(url => url.InnerText).ToList(),
                    ProductEvents = staticData.SelectNodes("ProductEvents/Event").Cast<XmlElement>()
                        .Select(e => new ProductEvent { Name = e.GetAttribute("Name"), Triger = e.GetAttribute("Triger"), Type = e.GetAttribute("Type") }).ToList()
                };
                foreach (XmlElement requirement in staticData.SelectNodes("PreInstall/Requirement"))
                {
                    settings.PreInstall.Requirements[requirement.GetAttribute("Type")] = requirement.GetAttribute("Value");
                }
                if (staticData["Layout"] != null)
                {
                    settings.Layout = new ControlsLayout();
                    foreach (XmlElement control in staticData["Layout"].ChildNodes.OfType<XmlElement>())
                    {
                        settings.Layout[control.Name] = control.InnerText;
                    }
                }
                AddAdditionalSettings(ref settings, staticData, product["DynamicData"]);
                result.Add(settings);
            }
            return result;
        }

        internal virtual void AddAdditionalSettings(ref ProductSettings productsettings, XmlNode productStaticData, XmlNode productDynamicData)
        {
        }
    }

    public static class ConfigConstsPro
    {
        public static readonly string RUN_AFTER_FIRST_DOWNLOADED = "RUN_AFTER_FIRST_DOWNLOADED";
        public static readonly string URL_DYNAMIC_CONFIG = "URL_DYNAMIC_CONFIG";
        public static readonly string URL_REMOTE_CONFIG = "URL_REMOTE_CONFIG";
        public static readonly string ACNM = "ACNM";
        public static readonly string PRODUCT = "PRODUCT";
        public static readonly string SCHEMA = "SCHEMA";
        public static readonly string ACTIVITY_ID = "ACTIVITY_ID";
        public static readonly List<string> SensitiveConfigKeys = new List<string> { ACNM, URL_DYNAMIC_CONFIG };
    }

    public class ConfigValidator
    {
        public string Validate()
        {
            string result = "";
            foreach (string key in new[] { ConfigConsts.PRODUCT_TITLE, ConfigConstsPro.ACNM, ConfigConstsPro.URL_REMOTE_CONFIG })
            {
                if (ConfigParser.GetConfig().GetConfigValue(key, "") == "")
                {
                    result += "Missing " + key + Environment.NewLine;
                }
            }
            return result;
        }
    }

    public static class XmlParser
    {
        public static string GetStringValue(XmlNode node, string name)
        {
            return node?[name]?.InnerText ?? "";
        }

        public static string GetStringAttribute(XmlNode node, string childName, string attribute)
        {
            return node?[childName]?.Attributes[attribute]?.Value ?? "";
        }

        public static XmlNode ToXmlNode(System.Xml.Linq.XElement element)
        {
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = element.CreateReader())
            {
                doc.Load(reader);
            }
            return doc;
        }
    }
}
