/*
 * Loads the connector's JSON rule file once in the constructor and answers every lookup from that
 * parsed copy, so later edits to the file are not seen by this instance. Alert sources are matched
 * by parsing each stored id as a Guid; ids that do not parse never match, and the first match
 * wins.
 */
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    /// <summary>
    /// The rule file that the web console writes, read once when it is loaded.
    /// </summary>
    internal class ConnectorConfigurationStorage
    {
        private readonly RootObject m_root;

        public ConnectorConfigurationStorage(string filePath)
        {
            m_root = JsonConvert.DeserializeObject<RootObject>(File.ReadAllText(filePath));
        }

        public byte GetGlobalResolutionState()
        {
            // The stored text must be a whole number from 0 to 255; byte.Parse throws for "256".
            return byte.Parse(m_root.ConnectorConfig.GlobalResolutionState, CultureInfo.InvariantCulture);
        }

        public int GetGlobalExcludeResolutionState()
        {
            return int.Parse(Common.GetExcludeResolutionState(), CultureInfo.InvariantCulture);
        }

        public bool IsAlertSourcePresent(Guid alertSourceId)
        {
            return GetSourcesJson(alertSourceId) != null;
        }

        public AlertSource GetSourcesJson(Guid alertSourceId)
        {
            return m_root.ConnectorConfig.AlertSources.AlertSource.Find(source =>
            {
                Guid id;
                return Guid.TryParse(source.Id, out id) && id == alertSourceId;
            });
        }
    }
}
