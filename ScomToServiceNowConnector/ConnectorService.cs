/*
 * Runs the connector's polls against Operations Manager. The constructor connects once and looks
 * up the connector, the Windows computer class and the hosting relationship. Poll refreshes the
 * licence key and, only when the licence is valid, processes the alerts forwarded to the
 * connector. Each alert whose source has a rule is stamped with the processed resolution state,
 * handed to the processing action and saved. Then the whole batch is acknowledged, including
 * skipped and failed alerts.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using AlertUpdate.Models;
using Microsoft.EnterpriseManagement.ConnectorFramework;
using Microsoft.EnterpriseManagement.Monitoring;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    /// <summary>One poll: the connector's new alerts, each matched against the rule file and processed.</summary>
    internal class ConnectorService
    {
        private readonly ManagementGroup m_managementGroup;
        private readonly MonitoringConnector m_connector;
        private readonly MonitoringClass m_windowsComputerClass;
        private readonly MonitoringRelationshipClass m_hostingRelationship;
        private readonly AlertPropertiesModificationProcessingAction m_action = new AlertPropertiesModificationProcessingAction();

        public ConnectorService()
        {
            m_managementGroup = new ManagementGroup(Common.GetRootManagementServerName());
            m_connector = m_managementGroup.GetConnectorFrameworkAdministration().GetMonitoringConnector(Common.ConnectorGuid);
            m_windowsComputerClass = m_managementGroup.GetMonitoringClass("Microsoft.Windows.Computer");
            m_hostingRelationship = m_managementGroup.GetMonitoringRelationshipClass("System.Hosting");
            Configuration = new ConnectorConfiguration();
        }

        /// <summary>
        /// Replaced as a whole when the rule file needs reloading; Program reads its polling
        /// interval between polls.
        /// </summary>
        internal ConnectorConfiguration Configuration { get; private set; }

        public void Poll()
        {
            SiteGlobal.Splinter = Common.GetLicenseKey();
            if (Quarovel.CheckLicense().LicenseValid)
            {
                ProcessNewAlerts();
            }
        }

        /// <summary>The poll's work behind the licence check.</summary>
        internal void ProcessNewAlerts()
        {
            if (Configuration.IsConfigReloadRequired())
            {
                Configuration = new ConnectorConfiguration();
            }

            var alerts = m_connector.GetMonitoringAlerts();
            string token = "";
            // Convert.ToBoolean treats a missing snowOauth setting as false. With OAuth on, one
            // token is fetched for a batch that has alerts and serves every alert in it; otherwise
            // token stays empty.
            if (alerts.Count > 0 && Convert.ToBoolean(ConfigurationManager.AppSettings["snowOauth"]))
            {
                token = ServiceNowFunctions.GetToken().access_token;
            }

            foreach (ConnectorMonitoringAlert alert in alerts)
            {
                Guid sourceId = alert.IsMonitorAlert ? alert.ProblemId : alert.MonitoringRuleId;
                // Alerts already in the exclusion state, or from a source without a rule, are
                // skipped but still acknowledged at the end.
                if (alert.ResolutionState == Configuration.ExcludeResolutionState || !Configuration.IsAlertSourcePresent(sourceId))
                {
                    continue;
                }

                try
                {
                    // One action object serves all alerts and is loaded with each source's
                    // properties before use. The processed state is set before ProcessAlert, and
                    // Update saves it together with the action's changes. An exception at any step
                    // skips Update for that alert only.
                    m_action.InitializeJson(Configuration.GetPropertiesForAlertSourceJson(sourceId));
                    alert.ResolutionState = Configuration.ProcessedAlertResolutionState;
                    m_action.ProcessAlert(alert, m_managementGroup, m_windowsComputerClass, m_hostingRelationship, token);
                    alert.Update("Alert Updated by SCOM To ServiceNow Connector");
                }
                catch (Exception ex)
                {
                    Common.LogEvent("Error processing alert " + alert.Id + ": " + ex.Message, EventLogEntryType.Error, 11);
                }
            }

            m_connector.AcknowledgeMonitoringAlerts(alerts);
        }
    }
}
