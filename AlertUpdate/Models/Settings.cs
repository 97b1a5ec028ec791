/*
 * View model for the settings page: labels come from DisplayName attributes, and GetSettings fills
 * the fields from SiteGlobal plus a license summary built from Quarovel.GetLicenseExpire, which
 * decrypts the stored key on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Configuration;
using System.ComponentModel;

namespace AlertUpdate.Models
{
    public class Settings
    {
        
        [DisplayName("Management Server:")]
        public string MsServer { get; set; }
        /// <summary>
        /// Copied from SiteGlobal.ExcludedMpIDs, which Workflow.GetWorkflowsSQL strips of spaces,
        /// splits on commas and matches against management pack Name.
        /// </summary>
        [DisplayName("Hide Management Packs (Comma Separated List of IDs)")]
        [DataType(DataType.MultilineText)]
        public string ExcludedMpIDs { get; set; }

        [DisplayName("Hide Performance Collection Rules")]


        public bool PerformanceCollectionDisabled { get; set; }

        [DisplayName("Hide Event Collection Rules")]
        public bool EventCollectionDisabled { get; set; }

        [DisplayName("Hide Deprecated Monitors and Rules")]
        public bool DeprecatedDisabled { get; set; }
        [DisplayName("License Key:")]
        public string LicenseKey { get; set; }
        [DisplayName("License:")]
        public string LicenseExpire { get; set; }
        [DisplayName("Version: ")]
        public string AppVersion { get; set; }

        /// <summary>
        /// Example: 12 days shows "Your license will expire in 12 days", 0 still shows 0 days, and
        /// -1 or below shows "Expired", though CheckLicense keeps a Full key valid until 29 days
        /// past expiry.
        /// </summary>
        public static Settings GetSettings()
        {

            Settings snowset = new Settings();

            // Read first, so a malformed stored key throws before any field is filled.
            var k = Quarovel.GetLicenseExpire();

            snowset.MsServer = SiteGlobal.MSServer;

            snowset.AppVersion = SiteGlobal.AppVersion;

            snowset.ExcludedMpIDs = SiteGlobal.ExcludedMpIDs;

            snowset.PerformanceCollectionDisabled = SiteGlobal.PerformanceCollectionDisabled;

            snowset.EventCollectionDisabled = SiteGlobal.EventCollectionDisabled;

            snowset.DeprecatedDisabled = SiteGlobal.DeprecatedDisabled;

            if (k >= 0)
            {
                snowset.LicenseExpire = "Your license will expire in " + k + " days";
            }
            else
            {
                snowset.LicenseExpire = "Expired";
            }

            snowset.LicenseKey = SiteGlobal.Splinter;

            return snowset;
        }




    }
}
