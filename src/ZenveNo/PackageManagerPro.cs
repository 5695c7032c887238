/*
 * Creates pro packages, caching one per product name, and wires analytics into the handling of the
 * remote configuration response. The response handler subscribes to layout-shown events, computes
 * allOptional, adds the country code as a base analytics parameter and hands the product settings
 * on. allOptional must be set before packages are created, because CreatePackage passes it to
 * SetOptional.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZenveNo
{
    public class PackageManagerPro : PackageManager
    {
        internal bool allOptional;

        public override InstallationPackage CreatePackage(ProductSettings settings)
        {
            InstallationPackagePro result = new InstallationPackagePro(settings);
            if (packageDictionary.ContainsKey(settings.Name))
            {
                // A name already in the cache returns the existing package, and the new one is not
                // set up or stored.
                return packageDictionary[settings.Name];
            }
            // SetOptional runs before the triggers, so a PreInstall trigger sees the final
            // canReport value.
            result.SetOptional(allOptional);
            foreach (var item in settings.ProductEvents)
            {
                result.SetEventTriger(item.Name, item.Triger, item.Type);
            }
            packageDictionary.Add(settings.Name, result);
            return result;
        }

        public override void DiscardPackage(ProductSettings settings)
        {
            AnalyticsManager.GetManager().HandleDiscardPackage(settings);
        }

        internal void SetCanReport(string name, int index)
        {
            // Throws if no package was created under this name. For example, an index of 0 is
            // recorded as position 1.
            InstallationPackagePro pack = ((InstallationPackagePro)packageDictionary[name]);
            pack.canReport = true;
            pack.AddProductPosition(index + 1);
        }

        public void HandleRemoteConfigResponse()
        {
            ZenveNoManager.GetManager().packageManager.productLayoutManager.OnLayoutShown += SetCanReport;
            // All is true for an empty list, and products with no download URLs count as optional.
            allOptional = ConfigParser.GetConfig().GetProductsSettings().All(x => x.IsOptional || x.DownloadURLs.Count == 0);
            AnalyticsManager.GetManager().AddBaseParam("cc", ConfigParser.GetConfig().GetStringValue("//RemoteConfiguration/ClientData/CountryCode", ""), true);
            ZenveNoManager.GetManager().packageManager.SetProductsSettings(ConfigParser.GetConfig().GetProductsSettings());
        }
    }
}
