/*
 * Serves the settings page. The GET shows the current settings, and the two POST actions write
 * submitted values into Web.config's appSettings and then copy them into SiteGlobal and the
 * session. Both POSTs answer with the same loading partial view, carrying a ProcessResult whose
 * HTML message reports success or the exception text. Web.config is saved first, so when saving
 * throws, SiteGlobal and the session keep their old values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web.Configuration;
using System.Web.Mvc;
using AlertUpdate.Models;

namespace AlertUpdate.Controllers
{
    public class SettingsController : Controller
    {
        private const string ResultView = "~/Views/Home/_InstallLoading.cshtml";

        [HttpGet]
        public ActionResult Index()
        {
            return View(Settings.GetSettings());
        }

        [HttpPost]
        public PartialViewResult Index(string MsServer, string ExcludedMpIDs, string PerformanceCollectionDisabled,
            string EventCollectionDisabled, string DeprecatedDisabled)
        {
            // A missing ExcludedMpIDs is stored as an empty string, while the three flags go in
            // exactly as posted.
            var values = new Dictionary<string, string>
            {
                { "ExcludedMpIDs", ExcludedMpIDs ?? "" },
                { "PerformanceCollectionDisabled", PerformanceCollectionDisabled },
                { "EventCollectionDisabled", EventCollectionDisabled },
                { "DeprecatedDisabled", DeprecatedDisabled }
            };
            // The page has no management server field, so an empty value leaves the setting alone.
            if (!String.IsNullOrEmpty(MsServer))
            {
                values.Add("MSServer", MsServer);
            }

            try
            {
                SaveAppSettings(values);
                // SiteGlobal holds the settings for the whole application, and the session its workflow list.
                SiteGlobal.ExcludedMpIDs = values["ExcludedMpIDs"];
                // Convert.ToBoolean gives false for null, true for "true" in any letter case, and
                // throws FormatException for other text such as "on". That exception reaches the
                // catch after Web.config has already been saved.
                SiteGlobal.PerformanceCollectionDisabled = Convert.ToBoolean(PerformanceCollectionDisabled);
                SiteGlobal.EventCollectionDisabled = Convert.ToBoolean(EventCollectionDisabled);
                SiteGlobal.DeprecatedDisabled = Convert.ToBoolean(DeprecatedDisabled);
                // Only this user's cached workflow list is dropped, so the old list is not reused
                // with the new settings.
                Session.Remove("sessionWorkflows");
                return PartialView(ResultView, new ProcessResult { Successful = true, Message = "<b>Success:</b> Settings saved" });
            }
            catch (Exception ex)
            {
                Common.LogEvent("Error Saving Settings " + ex.Message, EventLogEntryType.Error, 11);
                return PartialView(ResultView, new ProcessResult { Successful = false, Message = "<b>Error:</b> Saving Settings <br><b>Exception:</b> " + ex.Message });
            }
        }

        [HttpPost]
        public PartialViewResult SetKey(string LicenseKey)
        {
            var pr = new ProcessResult();
            try
            {
                // Nothing is saved unless InstallKey reports a valid licence. Successful is set
                // only on that path, so an invalid key and an exception from reading it both
                // return an error message.
                Quarovel license = Quarovel.InstallKey(LicenseKey);
                if (license.LicenseValid)
                {
                    SaveAppSettings(new Dictionary<string, string> { { "splinter", LicenseKey } });
                    SiteGlobal.Splinter = LicenseKey;
                    // This session sees the new licence at once, instead of the result that
                    // Session_Start checked.
                    Session["CheckStatus"] = license;
                    pr.Successful = true;
                    pr.Message = "<b>Success:</b> " + license.LicenseType + " license activated";
                }
                else
                {
                    pr.Message = "<b>Error:</b> The license key is not valid";
                }
            }
            catch (Exception ex)
            {
                pr.Message = "<b>Error:</b> The license key could not be read <br><b>Exception:</b> " + ex.Message;
            }
            return PartialView(ResultView, pr);
        }

        /// <summary>Saves into Web.config's appSettings the way ServiceNowFunctions.GetToken saves oRefresh.</summary>
        private static void SaveAppSettings(IDictionary<string, string> values)
        {
            // OpenWebConfiguration("~") opens the application's root Web.config. Each key must
            // already exist there, since Settings[key] gives null for a missing key and setting
            // Value on it throws. If appSettings is absent, nothing is written and no error is
            // raised.
            System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration("~");
            System.Configuration.AppSettingsSection appSetting = (System.Configuration.AppSettingsSection)config.GetSection("appSettings");

            if (appSetting != null)
            {
                foreach (var value in values)
                {
                    appSetting.Settings[value.Key].Value = value.Value;
                }
                config.Save();
            }
        }
    }
}
