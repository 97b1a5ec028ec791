/*
 * Turns a connector alert into a ServiceNow incident. ProcessAlert builds key/value fields from
 * the alert and lets the configured properties of the first matching group replace or extend them.
 * It then POSTs the fields as JSON to the incident table and writes the returned number, and
 * optionally the owner and resolution state, back to the alert. InitializeJson must run first,
 * because it stores the alert source whose properties are read and creates the group cache that
 * GetGroupObject fills. ProcessAlert stores the management group and classes in fields that
 * GenerateWebConsoleUrl, ResolveServerName and the group checks read, so those helpers depend on
 * it having run.
 */
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.ConnectorFramework;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.Monitoring;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Configuration;
using RestSharp;
using RestSharp.Authenticators;
using Newtonsoft.Json;
using AlertUpdate.Models;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    /// <summary>
    /// Keeps state across calls: the group cache lives as long as the instance, while the
    /// management group and class fields are overwritten by every ProcessAlert call.
    /// </summary>
    internal class AlertPropertiesModificationProcessingAction
    {
        private MonitoringRelationshipClass m_hostingRelationship;
        /// <summary>
        /// Keyed by the raw filter text with the default case-sensitive comparer, so the same Guid
        /// written in different case or format is looked up and cached as separate entries.
        /// </summary>
        private Dictionary<string, PartialMonitoringObject> m_idToGroupMap;
        private ManagementGroup m_managementGroup;
        private AlertSource m_propertiesToModifySource;
        private MonitoringClass m_windowsComputerClass;

        /// <summary>
        /// Replaces the alert source and starts an empty group cache; ProcessAlert reads
        /// PropertiesToModify.Property from this source, so it must be set beforehand.
        /// </summary>
        public void InitializeJson(AlertSource properties)
        {
            m_propertiesToModifySource = properties;
            m_idToGroupMap = new Dictionary<string, PartialMonitoringObject>();
        }

        /// <summary>
        /// The token is used only as a bearer header when the snowOauth setting is true; otherwise
        /// basic authentication uses the snowUsr and snowPass values. When no property matches, no
        /// request is sent and the alert is left unchanged.
        /// </summary>
        public void ProcessAlert(ConnectorMonitoringAlert alert, 
                            ManagementGroup mg, 
                            MonitoringClass windowsComputerClass, 
                            MonitoringRelationshipClass hostingRelationship, 
                            string token)
        {
            m_managementGroup = mg;
            m_windowsComputerClass = windowsComputerClass;
            m_hostingRelationship = hostingRelationship;
            // The same user value fills caller_id and, without OAuth, the basic authentication
            // user name.
            string s_user = Quarovel.TurtleOut(ConfigurationManager.AppSettings["snowUsr"], "TURTLE_KEY_PLACEHOLDER");
            // Computed before any filtering, so a failure to read the web console setting aborts
            // even alerts that later send nothing; a null result adds nothing after the last
            // newline of the description.
            var webConsoleURL = GenerateWebConsoleUrl(alert);
            List<SnowAlert> snowAlerts = new List<SnowAlert>();

            // Main Description
            string description = "Server: " + alert.MonitoringObjectPath + "\n" + alert.Description + "\n" + webConsoleURL;

            // ServiceNow requirements for all API calls
            snowAlerts.Add(new SnowAlert { snowKey = "short_description", snowValue = alert.MonitoringObjectPath + " : " + alert.Name });
            // The four default fields are added first so a matching override can replace them.
            snowAlerts.Add(new SnowAlert { snowKey = "description", snowValue = description });
            snowAlerts.Add(new SnowAlert { snowKey = "caller_id", snowValue = s_user });
            snowAlerts.Add(new SnowAlert { snowKey = "cmdb_ci", snowValue = alert.MonitoringObjectPath });

            // assignmentGroup, groupId and appliedOverrides track the first group that matched;
            // groupId stays empty until one does.
            string assignmentGroup = "";
            string groupId = "";
            // Counts applied properties; any positive count is what triggers the request below.
            int appliedOverrides = 0;

            // Properties are walked in configuration order, so the first matching property decides
            // the group. A matching property with an empty filter leaves groupId empty, so the
            // next matching property of any group is also applied and sets the group.
            foreach (var prop in m_propertiesToModifySource.PropertiesToModify.Property)
            {
                // May query the management group; a lookup or membership failure is logged and
                // rethrown, which aborts the whole alert.
                if (IsMonitoringObjectMemberOfSpecifiedGroup(alert.MonitoringObjectId, prop.GroupIdFilter, alert))
                {
                    // Example: with properties A (group G1), B (group G2) and C (group G1), and an
                    // alert whose object is in both groups, A sets groupId to G1, B is skipped
                    // because its filter differs, and C is applied.
                    if (groupId == "")
                    {
                        // Only the four default keys are removed before adding; any other key set
                        // twice, such as assignment_group, is appended again and appears twice in
                        // the JSON.
                        if (prop.Name == "short_description")
                        {
                            var desc = snowAlerts.Find(i => i.snowKey == "short_description");
                            if (desc != null)
                                snowAlerts.Remove(desc);
                        }
                        if (prop.Name == "caller_id")
                        {
                            var caller = snowAlerts.Find(i => i.snowKey == "caller_id");
                            if (caller != null)
                                snowAlerts.Remove(caller);
                        }
                        if (prop.Name == "description")
                        {
                            var descr = snowAlerts.Find(i => i.snowKey == "description");
                            if (descr != null)
                                snowAlerts.Remove(descr);
                        }
                        if (prop.Name == "cmdb_ci")
                        {
                            var ci = snowAlerts.Find(i => i.snowKey == "cmdb_ci");
                            if (ci != null)
                                snowAlerts.Remove(ci);
                        }
                        // The last matching assignment_group value wins and later becomes the
                        // alert owner.
                        if (prop.Name == "assignment_group")
                            assignmentGroup = prop.NewValue;
                        // NewValue is sent as written; placeholders such as $ServerName$ are not
                        // expanded on this path.
                        snowAlerts.Add(new SnowAlert { snowKey = prop.Name, snowValue = prop.NewValue });
                        appliedOverrides = appliedOverrides + 1;
                        groupId = prop.GroupIdFilter;
                    }
                    else
                    {
                        // A later property applies only if its filter string is exactly the same
                        // as that of the first match.
                        if (groupId == prop.GroupIdFilter)
                        {
                            if (prop.Name == "short_description")
                            {
                                var desc = snowAlerts.Find(i => i.snowKey == "short_description");
                                if (desc != null)
                                    snowAlerts.Remove(desc);
                            }
                            if (prop.Name == "caller_id")
                            {
                                var caller = snowAlerts.Find(i => i.snowKey == "caller_id");
                                if (caller != null)
                                    snowAlerts.Remove(caller);
                            }
                            if (prop.Name == "description")
                            {
                                var descr = snowAlerts.Find(i => i.snowKey == "description");
                                if (descr != null)
                                    snowAlerts.Remove(descr);
                            }
                            if (prop.Name == "cmdb_ci")
                            {
                                var ci = snowAlerts.Find(i => i.snowKey == "cmdb_ci");
                                if (ci != null)
                                    snowAlerts.Remove(ci);
                            }
                            if (prop.Name == "assignment_group")
                                assignmentGroup = prop.NewValue;
                            snowAlerts.Add(new SnowAlert { snowKey = prop.Name, snowValue = prop.NewValue });
                            appliedOverrides = appliedOverrides + 1;
                        }
                    }
                }
            }

            if (appliedOverrides > 0)
            {
                string jsonParam = "";
                foreach (var alertItem in snowAlerts)
                {
                    // Each pair is prepended, so the JSON lists fields in reverse order. Keys and
                    // values are JSON-escaped, and duplicate keys are kept, e.g. one field set
                    // twice by overrides of the same group.
                    jsonParam = JsonConvert.SerializeObject(alertItem.snowKey) + ":" + JsonConvert.SerializeObject(alertItem.snowValue) + "," + jsonParam;
                }
                // Removes the comma left after the first list item, which ends up last. Example:
                // items short_description=a, description=b give
                // "description":"b","short_description":"a", and then braces are added.
                jsonParam = jsonParam.TrimEnd(',');
                jsonParam = "{" + jsonParam;
                jsonParam = jsonParam + "}";

                string s_url = ConfigurationManager.AppSettings["snowUrl"];
                bool oauth = Convert.ToBoolean(ConfigurationManager.AppSettings["snowOauth"]);
                // The setting holds only the host name; the scheme and the incident table path are
                // added here.
                var client = new RestClient("https://" + s_url + "/api/now/v1/table/incident");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");
                // Changes the protocol for the whole process through ServicePointManager, not only
                // for this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                if (oauth)
                {
                    request.AddHeader("Authorization", "Bearer " + token);
                }
                else
                {
                    string s_pass = Quarovel.TurtleOut(ConfigurationManager.AppSettings["snowPass"], "TURTLE_KEY_PLACEHOLDER");
                    client.Authenticator = new HttpBasicAuthenticator(s_user, s_pass);
                }
                request.AddParameter("application/json", jsonParam, ParameterType.RequestBody);
                if (ConfigurationManager.AppSettings["Debug"] == "True")
                {
                    // Only the exact text True enables this; the full request body is then logged
                    // with event id 22.
                    Common.LogEvent(jsonParam, EventLogEntryType.Information, 22);
                }
                IRestResponse response = client.Execute(request);
                // A status of 0 means no HTTP response arrived, for example on a connection
                // failure, so the alert is not updated.
                if (response.StatusCode == 0)
                {
                    string errorMsg = "Error Msg: Error connecting to ServiceNow URL";
                    Common.LogEvent(errorMsg + " HTTPStatusCode == 0", EventLogEntryType.Error, 11);
                    throw new Exception(errorMsg);
                }
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Unauthorized is logged and stops the alert, as Forbidden does.
                    Common.LogEvent("HttpStatusCode.Unauthorized" + " HttpStatusCode.Unauthorized", EventLogEntryType.Warning, 11);
                    throw new Exception("Error Msg: ServiceNow refused the credentials");
                }
                if (response.StatusCode == HttpStatusCode.Forbidden)
                {
                    string errorMsg = "Error Msg: ServiceNow User doesn't have enough permissions";
                    Common.LogEvent(errorMsg + " HttpStatusCode.Forbidden", EventLogEntryType.Error, 11);
                    throw new Exception(errorMsg);
                }
                // Any status other than 0, 401 and 403 reaches this parse; the ticket number is
                // later read from result.number in the body.
                dynamic json = Newtonsoft.Json.Linq.JObject.Parse(response.Content);

                // Set resolution State and owner
                string gResolutionState = ConfigurationManager.AppSettings["sResolutionState"];
                // An empty or missing setting leaves the resolution state as it is.
                if (!string.IsNullOrEmpty(gResolutionState))
                    alert.ResolutionState = byte.Parse(gResolutionState, CultureInfo.InvariantCulture);
                // Set only when a matching property named assignment_group.
                if (assignmentGroup != "")
                    alert.Owner = assignmentGroup;

                // Ticket ID
                alert.TicketId = json.result.number;
            }

        }

        /// <summary>
        /// Applies one property to the alert's custom fields. It returns at once when the alert's
        /// object is outside the property's group, expands the two placeholders, then maps each
        /// known field name to a fixed custom field. ResolutionState is parsed as a byte, so
        /// non-numeric text or a value above 255 throws; unknown names are logged with event id 7
        /// and otherwise ignored.
        /// </summary>
        private void SetPropertyValueJson(Property property,
                                    ConnectorMonitoringAlert alert)
        {
            if (!IsMonitoringObjectMemberOfSpecifiedGroup(alert.MonitoringObjectId, property.GroupIdFilter, alert))
                return;

            string propertyValue = property.NewValue;
            // Only an exact, case-sensitive match of the whole value is replaced; text that merely
            // contains a placeholder is kept.
            if (propertyValue.Equals("$WebConsoleURL$"))
            {
                propertyValue = GenerateWebConsoleUrl(alert);
            }
            else if (propertyValue.Equals("$ServerName$"))
            {
                propertyValue = ResolveServerName(alert);
            }

            switch (property.Name)
            {
                case "assignment_group":
                    alert.CustomField1 = propertyValue;
                    break;
                case "category":
                    alert.CustomField2 = propertyValue;
                    break;
                case "subcategory":
                    alert.CustomField3 = propertyValue;
                    break;
                case "business_service":
                    alert.CustomField4 = propertyValue;
                    break;
                case "impact":
                    alert.CustomField5 = propertyValue;
                    break;
                case "urgency":
                    alert.CustomField6 = propertyValue;
                    break;
                case "caller_id":
                    alert.CustomField7 = propertyValue;
                    break;
                case "assigned_to":
                    alert.CustomField8 = propertyValue;
                    break;
                case "service_offering":
                    alert.CustomField9 = propertyValue;
                    break;
                case "cmdb_ci":
                    alert.CustomField10 = propertyValue;
                    break;
                case "ResolutionState":
                    alert.ResolutionState = Byte.Parse(propertyValue, CultureInfo.InvariantCulture);
                    break;
                default:
                    Common.LogEvent(string.Format(CultureInfo.InvariantCulture, Resource.InvalidProperty,
                            property.Name),
                        EventLogEntryType.Error, 7);
                    break;
            }
        }

        /// <summary>
        /// GetProperty returns null for an unknown or non-public name, so the GetValue call then
        /// throws NullReferenceException.
        /// </summary>
        public static object GetPropValue(object src, string propName)
        {
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }

        /// <summary>
        /// Returns the alert object's own display name if its class is the Windows computer class;
        /// otherwise it returns the first direct hosting-relationship source of that class. Returns
        /// an empty string when no such host exists, and logs, prints and rethrows errors.
        /// </summary>
        private string ResolveServerName(MonitoringAlert alert)
        {
            var serverName = String.Empty;
            try
            {
                PartialMonitoringObject monitoringObject =
                    m_managementGroup.GetPartialMonitoringObject(alert.MonitoringObjectId);

                if (monitoringObject.LeastDerivedNonAbstractMonitoringClassId == m_windowsComputerClass.Id)
                {
                    serverName = monitoringObject.DisplayName;
                }
                else
                {
                    foreach (
                        MonitoringRelationshipObject related in
                            monitoringObject.
                                GetMonitoringRelationshipObjectsWhereTarget(m_hostingRelationship,
                                    DerivedClassTraversalDepth.Recursive,
                                    TraversalDepth.OneLevel))
                    {
                        if (related.SourceMonitoringObject.LeastDerivedNonAbstractMonitoringClassId ==
                            m_windowsComputerClass.Id)
                        {
                            serverName = related.SourceMonitoringObject.DisplayName;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var error = String.Format(CultureInfo.InvariantCulture,
                    Resource.UnexpectedError,
                    String.Concat("while setting computer name. ", ex.Message));
                Console.WriteLine(error);
                Common.LogEvent(error, EventLogEntryType.Error, 11);
                throw;
            }

            return serverName;
        }

        /// <summary>
        /// Returns "Alert Link: " plus the web console address and a path to the alert: the
        /// query-string form for management group versions below 10, the drilldown route otherwise.
        /// A null or empty setting is returned unchanged, without the prefix.
        /// </summary>
        private string GenerateWebConsoleUrl(ConnectorMonitoringAlert alert)
        {
            string txtUrl;
            try
            {
                txtUrl = m_managementGroup.GetAdministration().Settings
                    .GetDefaultValue(Administration.Settings.NotificationServer.WebAddresses.WebConsole);
                if (txtUrl != null && txtUrl.Length > 0)
                {
                    if (m_managementGroup.Version.Major < 10)
                    {
                        txtUrl = txtUrl + "?DisplayMode=Pivot&AlertID=" + alert.Id;
                        txtUrl = "Alert Link: " + txtUrl;
                    }
                    else
                    {
                        txtUrl = txtUrl + "/#/monitoring/drilldown/alert/" + alert.Id;
                        txtUrl = "Alert Link: " + txtUrl;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogEvent(string.Format(CultureInfo.InvariantCulture, Resource.UnexpectedError,
                        String.Concat("while setting WebConsoleURL. ", ex.Message)),
                    EventLogEntryType.Error, 11);
                throw;
            }
            return txtUrl;
        }

        /// <summary>
        /// An empty filter means no restriction and skips every lookup. Otherwise the group is
        /// fetched through the cache and asked for a related object with the alert's object id; a
        /// count other than zero means membership.
        /// </summary>
        private bool IsMonitoringObjectMemberOfSpecifiedGroup(Guid monitoringObjectId, String groupIdFilter,
            ConnectorMonitoringAlert alert)
        {
            bool isGroupMember;

            if (groupIdFilter.Length == 0)
                return true;

            PartialMonitoringObject group;
            try
            {
                group = GetGroupObject(groupIdFilter);
            }
            catch (Exception ex)
            {
                Common.LogEvent(string.Format(CultureInfo.InvariantCulture,
                        "Failed to lookup a group with id {0}. This can happen if the group was removed from the management group.\n" +
                        "The following error occured: {1}.\n" +
                        "Alert Name: {2}.\nManaged Entity Id: {3}\nManaged Entity Name: {4}",
                        groupIdFilter, ex.Message, alert.Name, alert.MonitoringObjectId, alert.MonitoringObjectFullName),
                    EventLogEntryType.Error, 8);
                throw;
            }

            try
            {
                // GetRelatedPartialMonitoringObjects on a group actually returns all group members, not just direct children.
                MonitoringObjectGenericCriteria criteria = new MonitoringObjectGenericCriteria(
                    String.Format(CultureInfo.InvariantCulture, "Id = '{0}'", monitoringObjectId.ToString()));
                isGroupMember = (group.GetRelatedPartialMonitoringObjects(criteria, TraversalDepth.OneLevel).Count !=
                                 0);
            }
            catch (Exception ex)
            {
                Common.LogEvent(string.Format(CultureInfo.InvariantCulture,
                        "Failed to check whether the managed entity that generated the alert is part of the specified group with id {0}." +
                        "\nThe following error occured: {1}.\n Alert Name: {2}.\nManaged Entity Id: {3}" +
                        "\nManaged Entity Name: {4}",
                        groupIdFilter, ex.Message, alert.Name, alert.MonitoringObjectId, alert.MonitoringObjectFullName),
                    EventLogEntryType.Error, 9);
                throw;
            }

            return isGroupMember;
        }

        private PartialMonitoringObject GetGroupObject(string groupIdFilter)
        {
            PartialMonitoringObject group;

            // A cache miss goes to the management group; new Guid throws FormatException for a
            // filter that is not a Guid, nothing is cached then, and the same filter fails again
            // on each call.
            if (m_idToGroupMap.ContainsKey(groupIdFilter))
            {
                group = m_idToGroupMap[groupIdFilter];
            }
            else
            {
                group = m_managementGroup.GetPartialMonitoringObject(new Guid(groupIdFilter));
                // The ContainsKey check keeps Add from meeting a duplicate key; entries are never
                // removed, so a group stays cached until InitializeJson runs again.
                m_idToGroupMap.Add(groupIdFilter, group);
            }

            return group;
        }
    }
}
