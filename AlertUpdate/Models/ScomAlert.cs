/*
 * Works with a SCOM management group through its SDK: one method fetches alerts by ID, and the
 * other builds a web console link to an alert. Both open a new connection on each call to the
 * server named by SiteGlobal.MSServer.
 */
using System;
using Microsoft.EnterpriseManagement;
using Microsoft.EnterpriseManagement.Administration;
using Microsoft.EnterpriseManagement.Administration.Settings.NotificationServer;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.Monitoring;
using System.Collections.Generic;
using System.Diagnostics;

namespace AlertUpdate.Models
{
    public class ScomAlert
    {
        public static IList<MonitoringAlert> GetSCOMAlerts(string criteriaStr)
        {
            ManagementGroup mgmtGrp = ManagementGroup.Connect(new ManagementGroupConnectionSettings(SiteGlobal.MSServer));
            // Single quotes in the ID are doubled so the value stays inside the quoted criteria
            // literal, and a null ID becomes an empty one.
            MonitoringAlertCriteria criteria = new MonitoringAlertCriteria("Id = '" + (criteriaStr ?? "").Replace("'", "''") + "'");

            return mgmtGrp.OperationalData.GetMonitoringAlerts(criteria, DateTime.MinValue);
        }

        public static string GenerateWebConsoleUrl(MonitoringAlert alert)
        {
            string url;

            try
            {
                using (ManagementGroup mg = ManagementGroup.Connect(new ManagementGroupConnectionSettings(SiteGlobal.MSServer)))
                {
                    url = mg.GetAdministration().Settings.GetDefaultValue(WebAddresses.WebConsole);

                    if (url != null && url.Length > 0)
                    {
                        // A major version below 10 uses the older query-string form and later
                        // versions use the drilldown route; on version 10, a base address B gives
                        // "Alert Link: B/#/monitoring/drilldown/alert/" followed by the alert
                        // GUID.
                        if(mg.Version.Major < 10)
                        {
                            url = url + "?DisplayMode=Pivot&AlertID=" + alert.Id.ToString();
                            url = @"Alert Link: " + url;
                        }
                        else
                        {
                            url = url + "/#/monitoring/drilldown/alert/" + alert.Id.ToString();
                            url = @"Alert Link: " + url;
                        }
            
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error under event ID 11 and rethrows, so the caller still sees the
                // failure.
                AlertUpdate.Models.Common.LogEvent("Error while setting WebConsoleURL " + ex.Message, EventLogEntryType.Error, 11);
                throw;
            }

            // With no web console address configured, the null or empty setting is returned
            // without the prefix.
            return url;
        }


    }
}
