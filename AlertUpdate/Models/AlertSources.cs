/*
 * Plain classes that Newtonsoft.Json maps to and from the connector's rule file: a ConnectorConfig
 * holds a resolution state and the alert sources, and each source holds a list of properties to
 * modify. Members marked JsonIgnore exist only in memory for the web forms and are not written
 * back to the file.
 */
using System.Collections.Generic;

namespace AlertUpdate.Models
{
    /// <summary>
    /// One entry in the rule file, keyed by Id. The Id is what FixedAlertSource.AddOrEditProperty matches on.
    /// </summary>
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
        /// When FixedAlertSource.AddOrEditProperty looks for an existing property to update, it
        /// compares this value together with Name.
        /// </summary>
        public string GroupIdFilter { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public string GroupName { get; set; }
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
        [Newtonsoft.Json.JsonIgnore]
        public string selectedID { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public string workflowType { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public List<Resolution> Resolutions { get; set; }
        public ConnectorConfig ConnectorConfig { get; set; }
    }

}
