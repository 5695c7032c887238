/*
 * Adds analytics reporting to an installation package. A per-package parameter map, taken from the
 * product's pro settings, is filled in as the package moves through its states and is then sent
 * through the analytics manager. The constructor seeds the package name and product type and hooks
 * the quit, success, failure and state-change handlers. SetOptional must then decide whether
 * reporting is allowed and whether the first-download event is produced or awaited. SetEventTriger
 * can add further report points tied to states, and Report sends at most one report per package.
 */
using System;
using System.Collections.Generic;

namespace ZenveNo
{
    public class InstallationPackagePro : InstallationPackage
    {
        internal ProductSettings prodSettings;
        /// <summary>
        /// Holds the same dictionary object as the settings' AnalyticsParams, so parameters added
        /// here also show up in those settings.
        /// </summary>
        internal Dictionary<string, string> pkgParams;
        /// <summary>
        /// Gate checked by Report. It is set by SetOptional for main products, by the manager when
        /// the layout shows the package, or by a discard.
        /// </summary>
        internal bool canReport = false;
        /// <summary>
        /// Set by the first report, so every later event is dropped.
        /// </summary>
        internal bool hasSentReport = false;

        public InstallationPackagePro(ProductSettings settings)
            : base(settings)
        {
            prodSettings = settings;
            // Other must hold a ProductSettingsPro, or the cast fails.
            pkgParams = ((ProductSettingsPro)settings.Other).AnalyticsParams;
            AddAnalyticsParam("package", Name);
            AddAnalyticsParam("product_type", prodSettings.IsOptional ? "optional" : "main");
            OnUserQuit += ReportUserQuit;
            OnInstallSuccess += ReportInstallSuccess;
            OnInstallFailed += ReportInstallFailed;
            OnChangeState += state =>
            {
                switch (state)
                {
                    case State.Discard:
                        ReportPackageDiscarded();
                        break;
                    case State.Skipped:
                        ReportInstallSkipped();
                        break;
                    case State.DownloadEnd:
                        AddFileParams();
                        break;
                    case State.RunEnd:
                        AddExecutionParams();
                        break;
                    default:
                        break;
                }
            };
        }

        public void AddAnalyticsParam(string key, string value)
        {
            // With no map, parameters are dropped instead of throwing.
            if (pkgParams == null)
            {
                return;
            }
            AnalyticsManager.AddParam(pkgParams, key, value, true);
        }

        public void SetOptional(bool allOptional)
        {
            // Main products may report at once; optional ones wait until something else sets
            // canReport.
            canReport = (!prodSettings.IsOptional);
            // This is true when every product is optional or when RUN_AFTER_FIRST_DOWNLOADED is
            // off (the default is false); main products override it to true below.
            firstDownloaded = allOptional || (!ConfigParser.GetConfig().GetConfigValueAsBool(ConfigConstsPro.RUN_AFTER_FIRST_DOWNLOADED, false));
            if (prodSettings.IsOptional)
            {
                AddOptionalProductParams(prodSettings);
                // Optional packages wait for OnFirstDownloadEnd, which main packages dispatch
                // below.
                EventManager.GetManager().AddEvent("OnFirstDownloadEnd", HandleFirstDownloadEnded);
            }
            else
            {
                firstDownloaded = true;
                OnChangeState += state =>
                {
                    if (state == State.Error)
                    {
                        EventManager.GetManager().DispatchEvent("OnFatalError", this);
                    }
                    // Dispatched on error as well as download end, so optional packages waiting on
                    // it are notified whether the main download finishes or fails.
                    if (state == State.DownloadEnd || state == State.Error)
                    {
                        EventManager.GetManager().DispatchEvent("OnFirstDownloadEnd", null);
                    }
                };
            }
        }

        private void Report(string eventType)
        {
            if (!canReport || hasSentReport)
            {
                return;
            }
            // The flag is set before sending, so the first event to get here wins; for example, a
            // DownloadEnd trigger reporting InstallSuccess blocks a later InstallFailed.
            hasSentReport = true;
            AddAnalyticsParam("event", eventType);
            // Finalize parameters (UI language and debug parameters) are added only when the base
            // isOptional field is false.
            if (!isOptional)
            {
                AddFinalizeParams();
            }
            AnalyticsManager.GetManager().Report(pkgParams);
        }

        internal void SetEventTriger(string eventName, string eventTriger, string eventType)
        {
            // Only "reportOn" entries with one of the four listed event types are honoured;
            // anything else is ignored.
            if (eventName != "reportOn")
            {
                return;
            }
            if (eventType != "InstallSuccess" && eventType != "InstallSkipped" && eventType != "InstallFailed" && eventType != "UserQuit")
            {
                return;
            }
            switch (eventTriger) 
            {
                case "DownloadStart":
                    OnChangeState += state =>
                    {
                        if (state == State.DownloadStart)
                        {
                            Report(eventType);
                        }
                    };
                    break;
                case "DownloadEnd":
                    OnChangeState += state =>
                    {
                        if (state == State.DownloadEnd)
                        {
                            Report(eventType);
                        }
                    };
                    break;
                case "RunStart":
                    OnChangeState += state =>
                    {
                        if (state == State.RunStart)
                        {
                            Report(eventType);
                        }
                    };
                    break;
                case "RunFinish":
                    OnChangeState += state =>
                    {
                        if (state == State.RunEnd)
                        {
                            Report(eventType);
                        }
                    };
                    break;
                case "PreInstall":
                    // Reports at once. When called from CreatePackage, SetOptional has already
                    // run, so this sends only if canReport is already true, as it is for main
                    // products.
                    Report(eventType);
                    break;
                case "PostInstall":
                    // Like RunFinish, this reports on RunEnd.
                    OnChangeState += state =>
                    {
                        if (state == State.RunEnd)
                        {
                            Report(eventType);
                        }
                    };
                    break;
                default:
                    break;
            }
        }

        public virtual void ReportInstallFailed(int errCode, string errorMessage)
        {
            // The parameters are added even if a report was already sent; they are then not sent.
            AddAnalyticsParam("error", errCode.ToString());
            AddAnalyticsParam("error_message", errorMessage);
            Report("InstallFailed");
        }

        public void ReportInstallSkipped()
        {
            Report("InstallSkipped");
        }

        public void ReportPackageDiscarded()
        {
            // The discard reason is either the unfulfilled requirement type and delta or, when an
            // error message exists, that message.
            if (String.IsNullOrEmpty(ErrorMessage))
            {
                AddAnalyticsParam("requirement_type", prodSettings.PreInstall.UnfulfilledRequirementType);
                AddAnalyticsParam("requirement_delta", prodSettings.PreInstall.UnfulfilledRequirementDelta);
            }
            else
            {
                AddAnalyticsParam("error_message", ErrorMessage);
            }
            // Forces reporting so a discarded package is reported even if it was never shown; it
            // is still sent only once.
            canReport = true;
            Report("ProductDiscarded");
        }

        public void ReportUserQuit()
        {
            // Reads the config value at "//SessionData/CURRENT_FORM", with "" as the default.
            AddAnalyticsParam("quit_page", ConfigParser.GetConfig().GetStringValue(SessionDataConsts.ROOT + SessionDataConsts.CURRENT_FORM, ""));
            // A package in the Skipped state does not report a quit.
            if (InstallationState != State.Skipped)
            {
                Report("UserQuit");
            }
        }

        public void ReportInstallSuccess()
        {
            Report("InstallSuccess");
        }

        public void AddFinalizeParams()
        {
            string language = ConfigParser.GetConfig().LocaleCode;
            // The language is added only when the locale code is non-empty.
            if (!String.IsNullOrEmpty(language))
            {
                AddAnalyticsParam("ui_lang", language);
            }
            AnalyticsManager.GetManager().AddDebugParams(pkgParams);
        }

        public void AddFileParams()
        {
            // Runs on DownloadEnd, when the link, hash and byte total are known.
            AddAnalyticsParam("url_product", DwnldLink);
            AddAnalyticsParam("file_hash", FileHash);
            AddAnalyticsParam("file_size", DwnldBytesTotal.ToString());
        }

        public void AddExecutionParams()
        {
            // Runs on RunEnd and records the run result and exit codes as strings.
            AddAnalyticsParam("product_result", runErrorCode.ToString());
            AddAnalyticsParam("product_exitcode", runExitCode.ToString());
            AddAnalyticsParam("params", RunParams);
        }

        public void AddOptionalProductParams(ProductSettings settings)
        {
            AddAnalyticsParam("skin", ((ProductSettingsPro)settings.Other).Skin);
        }
     
        public void AddProductPosition(int position)
        {
            // SetCanReport passes index + 1, so positions start at 1.
            AddAnalyticsParam("position", position.ToString());
        }

        internal bool HandleFirstDownloadEnded(object sender, EventArgs e)
        {
            // Forwards to the base handler with this package as the sender instead of the original
            // sender, and returns its result to the event manager.
            return HandleFisrtDownloadEnded(this, e); 
        }
    }
}
