using System;
using System.Collections.Generic;

namespace ZenveNo
{
    public class ProductSettings
    {
        public string Name;
        public bool IsOptional;
        public List<string> DownloadURLs = new List<string>();
        public string RunParams;
        public List<ProductEvent> ProductEvents = new List<ProductEvent>();
        public PreInstall PreInstall = new PreInstall();
        public ControlsLayout Layout;
        public object Other;
    }

    public class ProductEvent
    {
        public string Name;
        public string Triger;
        public string Type;
    }

    public class PreInstall
    {
        /// <summary>
        /// Requirement type -> value, e.g. DiskSpace -> 50 (MB).
        /// </summary>
        public Dictionary<string, string> Requirements = new Dictionary<string, string>();
        public string UnfulfilledRequirementType = "";
        public string UnfulfilledRequirementDelta = "";
    }

    /// <summary>
    /// Control name -> text, for one optional product's offer.
    /// </summary>
    public class ControlsLayout : Dictionary<string, string>
    {
    }

    public class ProductLayoutManager
    {
        public List<PageDesign> PageDesigns = new List<PageDesign>();

        public event Action<string, int> OnLayoutShown;

        internal void LayoutShown(PageDesign design)
        {
            OnLayoutShown?.Invoke(design.PageName, design.Index);
        }
    }

    public abstract class PackageManager
    {
        protected Dictionary<string, InstallationPackage> packageDictionary = new Dictionary<string, InstallationPackage>();
        public ProductLayoutManager productLayoutManager = new ProductLayoutManager();

        internal Dictionary<string, InstallationPackage> Packages => packageDictionary;

        public abstract InstallationPackage CreatePackage(ProductSettings settings);

        public virtual void DiscardPackage(ProductSettings settings)
        {
        }

        public void SetProductsSettings(List<ProductSettings> productsSettings)
        {
            foreach (ProductSettings settings in productsSettings)
            {
                if (settings.DownloadURLs.Count == 0)
                {
                    DiscardPackage(settings);
                    continue;
                }
                CreatePackage(settings);
                if (settings.IsOptional && settings.Layout != null)
                {
                    productLayoutManager.PageDesigns.Add(new PageDesign { PageName = settings.Name, Index = productLayoutManager.PageDesigns.Count, ControlsLayouts = settings.Layout });
                }
            }
        }
    }

    public class EventManager
    {
        private static EventManager instance;
        private readonly Dictionary<string, List<InstallerEventHandler>> events = new Dictionary<string, List<InstallerEventHandler>>();

        public static EventManager GetManager()
        {
            if (instance == null)
            {
                instance = new EventManager();
            }
            return instance;
        }

        public void AddEvent(string name, InstallerEventHandler handler)
        {
            lock (events)
            {
                if (!events.ContainsKey(name))
                {
                    events[name] = new List<InstallerEventHandler>();
                }
                events[name].Add(handler);
            }
        }

        public void DispatchEvent(string name, object sender)
        {
            List<InstallerEventHandler> handlers;
            lock (events)
            {
                handlers = events.ContainsKey(name) ? new List<InstallerEventHandler>(events[name]) : new List<InstallerEventHandler>();
            }
            foreach (InstallerEventHandler handler in handlers)
            {
                handler(sender, EventArgs.Empty);
            }
        }
    }

    public class PipeCmdEventArgs : EventArgs
    {
    }
}
