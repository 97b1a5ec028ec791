/*
 * Plain data classes nested as RootObject, ConnectorConfig, AlertSources, AlertSource,
 * PropertiesToModify and Property, holding the configured alert sources and the field values to
 * set per group.
 */
using System.Collections.Generic;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    public class AlertSource
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string UserName { get; set; }
        public PropertiesToModify PropertiesToModify { get; set; }
    }

    public class Property
    {
        public string Name { get; set; }
        public string NewValue { get; set; }
        /// <summary>
        /// Empty means the property applies to every alert; otherwise it must parse as a Guid,
        /// since the membership check builds a Guid from it.
        /// </summary>
        public string GroupIdFilter { get; set; }
    }

    public class PropertiesToModify
    {
        public List<Property> Property { get; set; }
    }

    public class AlertSources
    {
        public List<AlertSource> AlertSource { get; set; }
    }

    public class ConnectorConfig
    {
        public string GlobalResolutionState { get; set; }
        public AlertSources AlertSources { get; set; }
    }

    public class RootObject
    {
        public ConnectorConfig ConnectorConfig { get; set; }
    }
}
