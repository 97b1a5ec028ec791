/*
 * Loads the connector settings: the constructor parses the file named by ConfigurationFilePath
 * into a ConnectorConfigurationStorage, records that file's last write time, and reads
 * PollingIntervalInSeconds. Resolution states and alert source lookups are passed through to that
 * storage. IsConfigReloadRequired compares the current write time with the recorded one, so a
 * caller can build a new instance when the file changes.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    internal class ConnectorConfiguration
    {
        private ConnectorConfigurationStorage m_connectorConfigurationStorage;

        /// <summary>
        /// Baseline for IsConfigReloadRequired.
        /// </summary>
        private DateTime m_latestConfigDateTime;

        /// <summary>
        ///     Default Constructor.
        /// </summary>
        public ConnectorConfiguration()
        {
            LoadConfiguration();
            LoadPollingFrequencyInSeconds();
        }

        public byte ProcessedAlertResolutionState
        {
            get { return m_connectorConfigurationStorage.GetGlobalResolutionState(); }
        }

        public int ExcludeResolutionState
        {
            get { return m_connectorConfigurationStorage.GetGlobalExcludeResolutionState(); }
        }

        internal Int32 PollingIntervalInSeconds { get; private set; }

        private void LoadPollingFrequencyInSeconds()
        {
            // A missing setting converts to 0, because Convert.ToInt32 of null is 0; non-numeric
            // text throws FormatException from the constructor.
            PollingIntervalInSeconds = Convert.ToInt32(ConfigurationManager.AppSettings["PollingIntervalInSeconds"],
                CultureInfo.InvariantCulture);
        }

        private void LoadConfiguration()
        {
            string filePath = Common.GetConfigurationFilePath();

            var info = new FileInfo(filePath);
            // Read before parsing, so an edit made while loading still looks newer and triggers a
            // reload.
            m_latestConfigDateTime = info.LastWriteTime;

            m_connectorConfigurationStorage = new ConnectorConfigurationStorage(filePath);
        }

        internal bool IsAlertSourcePresent(Guid alertSourceId)
        {
            return m_connectorConfigurationStorage.IsAlertSourcePresent(alertSourceId);
        }

        internal AlertSource GetPropertiesForAlertSourceJson(Guid alertSourceId)
        {
            return m_connectorConfigurationStorage.GetSourcesJson(alertSourceId);
        }

        internal bool IsConfigReloadRequired()
        {
            var info = new FileInfo(Common.GetConfigurationFilePath());
            // Only a strictly newer time counts; a file restored with an older timestamp is not
            // reloaded.
            return DateTime.Compare(info.LastWriteTime, m_latestConfigDateTime) > 0;
        }
    }
}
