/*
 * Extends the configuration parser with per-product analytics data and a filtered config setter.
 * When product settings are built, it attaches a pro settings object that holds a skin string from
 * the dynamic data and a key/value map read from the static data's analyticsparams/param nodes.
 * Config writes ignore keys whose uppercase form is listed as sensitive. Other keys that are not
 * already paths get the //Config/ prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Web;

namespace ZenveNo
{
    public class ConfigParserPro : ConfigParser
    {
        internal override void AddAdditionalSettings(ref ProductSettings productsettings, XmlNode productStaticData, XmlNode productDynamicData)
        {
            ProductSettingsPro setProSettings = new ProductSettingsPro
            {
                Skin = XmlParser.GetStringValue(productDynamicData, "Skin"),
                AnalyticsParams = ExtractProductAnalyticsParams(productStaticData.SelectNodes("analyticsparams/param"))
            };

            productsettings.Other = setProSettings;
        }
        private Dictionary<string, string> ExtractProductAnalyticsParams(XmlNodeList paramsNodeList)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (XmlNode node in paramsNodeList)
            {
                string key = XmlParser.GetStringValue(node, "Key");
                string value = XmlParser.GetStringValue(node, "Value");
                // Dictionary.Add throws on a duplicate key, so two param nodes with the same Key
                // make parsing fail.
                result.Add(key, value);
            }
            return result;
        }

        public override void SetConfigValue(string entryKey, string entryValue)
        {
            if (!(ConfigConstsPro.SensitiveConfigKeys.Contains(entryKey.ToUpper())))
            {
                string realEntryKey = entryKey;
                // For example, "Foo" is stored at "//Config/Foo", while "//Other/Foo" is used as
                // given; ParseConfigValue still receives the unprefixed key.
                if (!realEntryKey.StartsWith("//"))
                {
                    realEntryKey = "//Config/" + realEntryKey;
                }
                SetStringValue(realEntryKey, ParseConfigValue(entryKey, entryValue));                
            }
        }
    }
}
