/*
 * An ASP.NET MVC controller that turns SCOM alerts into ServiceNow incidents and maintains the
 * connector configuration, a JSON file that lists alert sources and the properties to change on
 * their alerts. The full-page actions Index, CreateIncident, Advanced and SelectedWorkflows first
 * read the Quarovel object in Session["CheckStatus"]. When its LicenseValid is not true they show
 * the LicenseExpired view. Workflows, groups, ServiceNow fields and the OAuth token are loaded
 * into session keys the first time an action needs them and are reused after that, since nothing
 * here clears those keys. Edits read the configuration through FixedAlertSource.GetRootJson,
 * change it in memory and save it with WriteRootJson. ActionCreateIncident and ActionCreateBasic
 * report through a ProcessResult in the _InstallLoading partial, while most other actions write to
 * the event log with Common.LogEvent and rethrow.
 */
using AlertUpdate.Models;
using Microsoft.Ajax.Utilities;
using Microsoft.EnterpriseManagement.Monitoring;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Configuration;
using System.Security.Principal;
using System.Globalization;

namespace AlertUpdate.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Expects Session["CheckStatus"] to already hold a Quarovel object, because the cast and
        /// the LicenseValid read assume it is present. The id is passed to the view unchanged as
        /// ObjectParameter.
        /// </summary>
        public ActionResult Index(string id)
        {
            var connectionStatus = (Quarovel)Session["CheckStatus"];
            if (connectionStatus.LicenseValid == true)
            {
                MMObjects objAL = new MMObjects();
                objAL.ObjectParameter = id;
                return View(objAL);
            }
            else
            {
                return View("LicenseExpired");
            }
        }

        /// <summary>
        /// Uses the same licence gate and model as Index and only chooses a different view.
        /// </summary>
        [HttpGet]
        public ActionResult CreateIncident(string id)
        {
            var connectionStatus = (Quarovel)Session["CheckStatus"];
            if (connectionStatus.LicenseValid == true)
            {
                MMObjects objAL = new MMObjects();
                objAL.ObjectParameter = id;
                return View(objAL);
            }
            else
            {
                return View("LicenseExpired");
            }
        }


        /// <summary>
        /// Creates one ServiceNow incident for each entry of rulemon, a JSON array of alert
        /// identifiers. The items argument is a JSON object of field name to value that adds
        /// incident fields or overrides the default ones. After each incident is created, its SCOM
        /// alert gets the ticket number, and optionally a resolution state and an owner, and is
        /// then saved. Incidents are made one at a time, so an exception partway through leaves the
        /// earlier incidents and alert updates in place while the result reports an error.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ActionCreateIncident(string items, string rulemon)
        {
            ProcessResult pr = new ProcessResult();
            try
            {
                if (Session["sessionWorkflows"] == null)
                {
                    Session["sessionWorkflows"] = Workflow.GetWorkflowsSQL();
                }

                List<String> myRulemon = JsonConvert.DeserializeObject<List<String>>(rulemon);

                Dictionary<string, string> myItems = JsonConvert.DeserializeObject<Dictionary<string, string>>(items);


                foreach (var rule in myRulemon)
                {
                    string snowAssignmentgroup = "";

                    // Only the first alert returned for the identifier is used. An empty result
                    // throws, and the catch below handles it.
                    MonitoringAlert objAlert = ScomAlert.GetSCOMAlerts(rule)[0];

                    List<SnowAlert> field_value = new List<SnowAlert>();

                    // The caller is the configured ServiceNow user after it passes through
                    // Quarovel.TurtleOut with a fixed second argument.
                    string caller_id = Quarovel.TurtleOut(SiteGlobal.snowUsr, "ENCRYPTION_KEY_PLACEHOLDER");

                    string webConsoleUrl = ScomAlert.GenerateWebConsoleUrl(objAlert);

                    // The description joins the object path, the alert text and a web console link
                    // with newlines. JSON serialization below escapes these newlines.
                    string bodyDescription = "Server: " + objAlert.MonitoringObjectPath + "\n" + objAlert.Description + "\n" + webConsoleUrl;


                    // These four defaults are added first so that the loop below can replace any
                    // of them with a user-supplied value that has the same key.
                    field_value.Add(new SnowAlert { snowKey = "short_description", snowValue = objAlert.MonitoringObjectPath + " : " + objAlert.Name });
                    field_value.Add(new SnowAlert { snowKey = "description", snowValue = bodyDescription });
                    field_value.Add(new SnowAlert { snowKey = "caller_id", snowValue = caller_id });
                    field_value.Add(new SnowAlert { snowKey = "cmdb_ci", snowValue = objAlert.MonitoringObjectPath });

                    // For each user field, any default with the same key is removed before the
                    // field is added, so the record never carries the same key twice. For example,
                    // items {"cmdb_ci":"web01"} removes the default cmdb_ci built from the object
                    // path and adds cmdb_ci=web01. Keys other than the four defaults are simply
                    // appended, and the dictionary keeps them unique.
                    foreach (var item in myItems)
                    {
                        if (item.Key == "short_description")
                        {
                            SnowAlert objField = field_value.Find(i => i.snowKey == "short_description");
                            if (objField != null)
                            {
                                field_value.Remove(objField);
                            }
                        }

                        if (item.Key == "description")
                        {
                            SnowAlert objField = field_value.Find(i => i.snowKey == "description");
                            if (objField != null)
                            {
                                field_value.Remove(objField);
                            }
                        }

                        if (item.Key == "caller_id")
                        {
                            SnowAlert objField = field_value.Find(i => i.snowKey == "caller_id");
                            if (objField != null)
                            {
                                field_value.Remove(objField);
                            }
                        }

                        if (item.Key == "cmdb_ci")
                        {
                            SnowAlert objField = field_value.Find(i => i.snowKey == "cmdb_ci");
                            if (objField != null)
                            {
                                field_value.Remove(objField);
                            }
                        }

                        // The assignment_group value is sent with the incident and also becomes
                        // the alert owner once the incident exists.
                        if (item.Key == "assignment_group")
                        {
                            snowAssignmentgroup = item.Value;
                        }

                        field_value.Add(new SnowAlert { snowKey = item.Key, snowValue = item.Value });
                    }

                    string record_json = "";
                    // Each pair is prepended, so the object lists its fields in the reverse of
                    // field_value order. With fields a=1 then b=2, the string becomes "a":"1", and
                    // then "b":"2","a":"1",. The trim and braces below then give
                    // {"b":"2","a":"1"}. Serializing the key and the value separately supplies the
                    // quotes and escaping.
                    foreach (SnowAlert objField in field_value)
                    {
                        record_json = JsonConvert.SerializeObject(objField.snowKey) + ":" + JsonConvert.SerializeObject(objField.snowValue) + "," + record_json;
                    }

                    //Trim off last char
                    record_json = record_json.TrimEnd(',');

                    //Needed for JSON bracketing
                    record_json = "{" + record_json + "}";

                    // Without OAuth, an empty token is passed. With OAuth, the token is fetched
                    // once per session and reused for every later call.
                    string snowOauthToken = "";
                    if (SiteGlobal.snowOauth)
                    {
                        if (Session["sessionSnowToken"] == null)
                        {
                            Session["sessionSnowToken"] = ServiceNowFunctions.GetToken().access_token;
                        }

                        snowOauthToken = (string)Session["sessionSnowToken"];
                    }

                    // results.result.number is read as the incident number and written to the
                    // alert's TicketId.
                    var results = ServiceNowFunctions.CreateIncidentNow(snowOauthToken, record_json);

                    objAlert.TicketId = results.result.number;

                    // The configured resolution state is parsed as a byte, so it must be a whole
                    // number from 0 to 255. Otherwise parsing throws, and the request reports an
                    // error even though the incident already exists.
                    if (!SiteGlobal.sResolutionState.IsNullOrWhiteSpace())
                    {
                        objAlert.ResolutionState = Byte.Parse(SiteGlobal.sResolutionState, CultureInfo.InvariantCulture);
                    }

                    if (!snowAssignmentgroup.IsNullOrWhiteSpace())
                    {
                        objAlert.Owner = snowAssignmentgroup;
                    }

                    // Update commits TicketId, ResolutionState and Owner to the SCOM alert with
                    // the given comment text.
                    objAlert.Update("Alert Updated by SCOM To ServiceNow Connector");

                    // This is set inside the loop, so an empty rulemon array creates nothing and
                    // leaves pr unchanged.
                    pr.Message = "<b>Sucess:</b> Incident has been created in successfully in ServiceNow";
                    pr.Successful = true;
                }
            }
            catch (Exception ex)
            {

                // The exception text is logged under event id 11 but is not shown to the user.
                pr.Message = "<b>Error:</b> Creating Incident";
                pr.Successful = false;

                Common.LogEvent(pr.Message + " " + ex.Message, EventLogEntryType.Error, 11);
            }
            return PartialView("_InstallLoading", pr);
        }


        /// <summary>
        /// Shows every workflow from the session cache and loads them with Workflow.GetWorkflowsSQL
        /// on first use. SelectedWorkflows reuses this view with a filtered list.
        /// </summary>
        public ActionResult Advanced()
        {
            var connectionStatus = (Quarovel)Session["CheckStatus"];
            if (connectionStatus.LicenseValid == true)
            {
                if (Session["sessionWorkflows"] == null)
                {
                    Session["sessionWorkflows"] = Workflow.GetWorkflowsSQL();
                }

                List<Workflow> sessionWorkflows = (List<Workflow>)Session["sessionWorkflows"];

                return View(sessionWorkflows);
            }
            else
            {
                return View("LicenseExpired");
            }
        }


        /// <summary>
        /// Reads the configuration file named by the ConfigurationFilePath app setting on every
        /// call and tags it with the requested id and workflow type. An empty id gives
        /// GetNoWorkflows. An id containing a comma gets the multi-select view, without resolution
        /// states or group names.
        /// </summary>
        [HttpPost]
        public PartialViewResult GetSelectedWorkflows(string id, string workflowType)
        {
            try
            {

                if (Session["sessionGroups"] == null)
                {
                    Session["sessionGroups"] = ScomObjects.GetGroupsSQL();
                }

                List<ScomObjects> sessionGroups = (List<ScomObjects>)Session["sessionGroups"];

                if (id != "")
                {

                    string myPath = WebConfigurationManager.AppSettings["ConfigurationFilePath"];

                    RootObject myRoot = JsonConvert.DeserializeObject<RootObject>(System.IO.File.ReadAllText(string.Format(CultureInfo.InvariantCulture, myPath)));
                    myRoot.selectedID = id;

                    myRoot.workflowType = workflowType;

                    if (id.Contains(","))
                    {
                        return PartialView("GetMultiSelectedWorkflows", myRoot);
                    }
                    else
                    {
                        // Only the single-workflow view gets the resolution states and readable
                        // group names.
                        myRoot.Resolutions = Resolution.GetResolutionStateSQL();
                        foreach (AlertSource connector in myRoot.ConnectorConfig.AlertSources.AlertSource)
                        {
                            foreach (Property props in connector.PropertiesToModify.Property)
                            {
                                // Each property's GroupIdFilter is matched against a cached
                                // group's objguid to fill GroupName. Properties with no matching
                                // group keep whatever GroupName the file gave them.
                                ScomObjects objGroup = sessionGroups.Find(t => t.objguid == props.GroupIdFilter);
                                if (objGroup != null)
                                {
                                    props.GroupName = objGroup.objname;
                                }
                            }
                        }
                        return PartialView("GetSelectedWorkflows", myRoot);
                    }
                }
                else
                {
                    return PartialView("GetNoWorkflows");
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so the caller sees the failure instead of a
                // partial view.
                Common.LogEvent("Error Getting Selected Workflow " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw ex;
            }
        }


        /// <summary>
        /// Values is filled only when status is exactly "Yes". Any other status returns the partial
        /// with Values left unset. Status and formType are copied through for the view.
        /// </summary>
        public PartialViewResult GetResolutionStates(string status, string formType)
        {
            Resolution myResolution = new Resolution();
            myResolution.Status = status;
            myResolution.FormType = formType;
            if (status == "Yes")
            {
                // The two strings name the properties used for each option's value and text.
                myResolution.Values = new SelectList(Resolution.GetResolutionStateSQL(), "ResolutionState", "ResolutionStateName");
            }



            return PartialView("_PartialResolution", myResolution);
        }


        /// <summary>
        /// Keeps only the cached workflows whose iD equals the Id of an alert source in the
        /// configuration file. The list follows configuration order, and a workflow appears once
        /// for each alert source that matches it.
        /// </summary>
        public ActionResult SelectedWorkflows()
        {
            var connectionStatus = (Quarovel)Session["CheckStatus"];
            if (connectionStatus.LicenseValid == true)
            {
                if (Session["sessionWorkflows"] == null)
                {
                    Session["sessionWorkflows"] = Workflow.GetWorkflowsSQL();
                }

                List<Workflow> sessionWorkflows = (List<Workflow>)Session["sessionWorkflows"];
                List<Workflow> selectedWorkflows = new List<Workflow>();
                string myPath = WebConfigurationManager.AppSettings["ConfigurationFilePath"];
                RootObject myRoot = JsonConvert.DeserializeObject<RootObject>(System.IO.File.ReadAllText(string.Format(CultureInfo.InvariantCulture, myPath)));
                foreach (AlertSource connector in myRoot.ConnectorConfig.AlertSources.AlertSource)
                {
                    foreach (Workflow flow in sessionWorkflows)
                    {
                        if (flow.iD == connector.Id)
                        {
                            selectedWorkflows.Add(flow);
                        }
                    }
                }

                return View("Advanced", selectedWorkflows);
            }
            else
            {
                return View("LicenseExpired");
            }
        }

        /// <summary>
        /// Deletes the property at zero-based index propNumber from the alert source with the given
        /// id. When that alert source has only one property, the whole alert source is removed
        /// instead. propNumber must parse as an integer within the list's range, or the exception
        /// is logged and rethrown.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult PartialDelete(string id, string propNumber)
        {
            try
            {
                RootObject myRoot = FixedAlertSource.GetRootJson();

                foreach (AlertSource connector in myRoot.ConnectorConfig.AlertSources.AlertSource)
                {
                    if (connector.Id == id)
                    {

                        if (connector.PropertiesToModify.Property.Count == 1)
                        {
                            // Removing an item from the list being enumerated would make the next
                            // step of the foreach throw, so the loop breaks right after writing.
                            myRoot.ConnectorConfig.AlertSources.AlertSource.Remove(connector);
                            FixedAlertSource.WriteRootJson(myRoot);
                            break;
                        }
                        else
                        {
                            //remove the property line within the connector
                            connector.PropertiesToModify.Property.RemoveAt(Convert.ToInt32(propNumber));
                            // The file is written after each match, and the loop continues over
                            // the later alert sources.
                            FixedAlertSource.WriteRootJson(myRoot);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogEvent("Error Deleting Workflow " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw ex;
            }

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Builds the create form from the cached SCOM groups and ServiceNow fields, fetching each
        /// only when the session lacks it. When OAuth is on, the token must be fetched before the
        /// ServiceNow field list.
        /// </summary>
        public PartialViewResult PartialCreate(string id, string workflowType)
        {
            try
            {
                if (Session["sessionGroups"] == null)
                {
                    Session["sessionGroups"] = ScomObjects.GetGroupsSQL();
                }

                List<ScomObjects> sessionGroups = (List<ScomObjects>)Session["sessionGroups"];

                if (Session["sessionSnowFields"] == null)
                {
                    string snowOauthToken = "";

                    if (SiteGlobal.snowOauth)
                    {
                        if (Session["sessionSnowToken"] == null)
                        {
                            Session["sessionSnowToken"] = ServiceNowFunctions.GetToken().access_token;
                        }

                        snowOauthToken = (string)Session["sessionSnowToken"];
                    }

                    Session["sessionSnowFields"] = ServiceNowFunctions.GetSnowAPIFields(snowOauthToken);
                }

                Rootobject mySnowFieldsRoot = (Rootobject)Session["sessionSnowFields"];

                FixedAlertSource obj = new FixedAlertSource
                {
                    SelectedID = id,
                    workflowType = workflowType,
                    TargetObjectsList = FixedAlertSource.GetTargetObjects(sessionGroups),
                    CustomFieldsList = FixedAlertSource.GetCustomFields(mySnowFieldsRoot)
                };
                return PartialView("_PartialCreate", obj);
            }
            catch (Exception ex)
            {
                Common.LogEvent("Error Deleting Workflow " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw ex;
            }
        }

        /// <summary>
        /// id and workflowType are parallel comma-separated lists in which entry i of each
        /// describes one workflow, so workflowType needs at least as many entries as id. For
        /// example, id "a,b" with workflowType "t1,t2" adds the same name, group and value to
        /// workflow a with type t1 and to b with type t2. All additions are made in memory and
        /// written once after the loop.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ActionCreate(string id, string NameValue, string GroupValue, string NewValue, string workflowType)
        {
            try
            {
                RootObject myRoot = FixedAlertSource.GetRootJson();
                string[] mySplit = id.Split(',');
                string[] myTypes = workflowType.Split(',');

                for (int i = 0; i < mySplit.Length; i++)
                {
                    FixedAlertSource obj = new FixedAlertSource();
                    obj.NewValue = NewValue;
                    obj.GroupIdFilter = GroupValue;
                    obj.Name = NameValue;
                    obj.SelectedID = mySplit[i];
                    obj.workflowType = myTypes[i];

                    // With SCOM authentication, the request's Windows identity is impersonated
                    // while its name is recorded. Otherwise the property stores an empty user
                    // name.
                    if (SiteGlobal.SCOMAuth)
                    {
                        using (((WindowsIdentity)User.Identity).Impersonate())
                        {
                            obj.UserName = User.Identity.Name;
                        }
                    }
                    else
                    {
                        obj.UserName = "";
                    }

                    myRoot = FixedAlertSource.AddOrEditProperty(obj, myRoot);
                }
                FixedAlertSource.WriteRootJson(myRoot);

            }
            catch (Exception ex)
            {
                Common.LogEvent("Error Creating New Workflow " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw ex;
            }

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// rulemon is a JSON array of workflow ids, and items is a JSON object of field name to new
        /// value. Each pair of id and field becomes one property through AddOrEditProperty, and
        /// every pair shares the same group filter. The configuration is reloaded and written for
        /// every pair, so pairs finished before an exception stay saved.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ActionCreateBasic(string items, string rulemon, string group)
        {
            ProcessResult pr = new ProcessResult();
            try
            {
                if (Session["sessionWorkflows"] == null)
                {
                    Session["sessionWorkflows"] = Workflow.GetWorkflowsSQL();
                }

                List<Workflow> sessionWorkflows = (List<Workflow>)Session["sessionWorkflows"];


                List<String> myRulemon = JsonConvert.DeserializeObject<List<String>>(rulemon);
                Dictionary<string, string> myItems = JsonConvert.DeserializeObject<Dictionary<string, string>>(items);

                string myGroup = "";
                // A missing group becomes an empty filter, not null.
                if (group != null)
                {
                    myGroup = group;
                }

                // An empty selection throws an exception whose message the catch recognizes, so
                // this case is reported to the user without being logged.
                if (myRulemon.Count == 0)
                {
                    throw new System.Exception("No Rules or Monitors Selected");
                }
                
                foreach (var id in myRulemon)
                {
                    foreach (var item in myItems)
                    {
                        // The type comes from the cached workflow with this id. If none matches,
                        // Find returns null and reading WorkFlowType throws into the catch.
                        string workflowType = sessionWorkflows.Find(i => i.iD == id).WorkFlowType;

                        RootObject myRoot = FixedAlertSource.GetRootJson();
                        // The split follows ActionCreate. For an id without a comma, both arrays
                        // hold one entry.
                        string[] mySplit = id.Split(',');
                        string[] myTypes = workflowType.Split(',');

                        for (int i = 0; i < mySplit.Length; i++)
                        {
                            FixedAlertSource obj = new FixedAlertSource();
                            obj.NewValue = item.Value;
                            obj.GroupIdFilter = myGroup;
                            obj.Name = item.Key;
                            obj.SelectedID = mySplit[i];
                            obj.workflowType = myTypes[i];

                            if (SiteGlobal.SCOMAuth)
                            {
                                using (((WindowsIdentity)User.Identity).Impersonate())
                                {
                                    obj.UserName = User.Identity.Name;
                                }
                            }
                            else
                            {
                                obj.UserName = "";
                            }

                            myRoot = FixedAlertSource.AddOrEditProperty(obj, myRoot);
                        }

                        FixedAlertSource.WriteRootJson(myRoot);

                        // This is set for each pair, so an empty items object leaves pr unchanged.
                        pr.Message = "<b>Sucess:</b> ServiceNow Workflow has been created successfully";
                        pr.Successful = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // The branch depends on the exact message text thrown above, so the two strings
                // must stay the same.
                if (ex.Message == "No Rules or Monitors Selected")
                {
                    pr.Message = "<b>Error:</b> No Rules or Monitors Selected";

                }
                else
                {
                    pr.Message = "<b>Error:</b> Creating New Workflow <br><b>Exception:</b> " + ex.Message;

                    // Failures other than an empty selection are logged under event id 15.
                    Common.LogEvent(pr.Message + " " + ex.Message, EventLogEntryType.Error, 15);
                }
                pr.Successful = false;
                
            }
            return PartialView("_InstallLoading", pr);
        }


        /// <summary>
        /// Loads the form for editing the property at index propNumber of the alert source with the
        /// given id. It pre-selects the stored group and field and fills in the stored value.
        /// Groups and ServiceNow fields come from the session cache and are loaded on first need,
        /// as in PartialCreate.
        /// </summary>
        [HttpGet]
        public PartialViewResult PartialEdit(string id, string propNumber)
        {

            try
            {

                if (Session["sessionGroups"] == null)
                {
                    Session["sessionGroups"] = ScomObjects.GetGroupsSQL();
                }

                List<ScomObjects> sessionGroups = (List<ScomObjects>)Session["sessionGroups"];

                if (Session["sessionSnowFields"] == null)
                {
                    string snowOauthToken = "";

                    if (SiteGlobal.snowOauth)
                    {
                        if (Session["sessionSnowToken"] == null)
                        {
                            Session["sessionSnowToken"] = ServiceNowFunctions.GetToken().access_token;
                        }

                        snowOauthToken = (string)Session["sessionSnowToken"];
                    }

                    Session["sessionSnowFields"] = ServiceNowFunctions.GetSnowAPIFields(snowOauthToken);
                }

                Rootobject mySnowFieldsRoot = (Rootobject)Session["sessionSnowFields"];

                EditAlertSource objEdit = new EditAlertSource
                {
                    EditSelectedID = id,
                    EditpropNumber = propNumber,
                    EditTargetObjectsList = FixedAlertSource.GetTargetObjects(sessionGroups),
                    EditCustomFieldsList = FixedAlertSource.GetCustomFields(mySnowFieldsRoot)
                };
                // The configuration is read fresh here. If no alert source matches id, nothing is
                // pre-selected and EditNewValue stays unset.
                foreach (AlertSource connector in FixedAlertSource.GetRootJson().ConnectorConfig.AlertSources.AlertSource)
                {
                    if (connector.Id == objEdit.EditSelectedID)
                    {
                        // propNumber is a zero-based index and must be in range, or the exception
                        // is logged and rethrown.
                        Property tempProp = connector.PropertiesToModify.Property[Convert.ToInt32(propNumber)];
                        foreach (SelectListItem objGroup in objEdit.EditTargetObjectsList)
                        {
                            if (objGroup.Value == tempProp.GroupIdFilter)
                            {
                                objGroup.Selected = true;
                            }
                        }

                        foreach (SelectListItem objField in objEdit.EditCustomFieldsList)
                        {

                            if (objField.Value == tempProp.Name)
                            {
                                objField.Selected = true;
                                objEdit.EditPropName = objField.Value;
                            }
                        }
                        objEdit.EditNewValue = tempProp.NewValue;
                    }
                }

                // Resolution states are always offered. The state whose value equals the stored
                // NewValue is the one marked selected.
                Resolution myResolution = new Resolution();
                myResolution.Values = new SelectList(Resolution.GetResolutionStateSQL(), "ResolutionState", "ResolutionStateName");

                foreach (SelectListItem objState in myResolution.Values)
                {
                    if (objState.Value == objEdit.EditNewValue)
                    {
                        objState.Selected = true;
                    }
                }


                objEdit.Resolution = myResolution;
                return PartialView("_PartialEdit", objEdit);
            }
            catch (Exception ex)
            {
                Common.LogEvent("Error Creating New Workflow " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the create actions, this sets propAction to "Edit" and passes propNumber to
        /// AddOrEditProperty, then writes the result once and redirects to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult PartialEdit(string id, string NameValue, string GroupValue, string NewValue, string workflowType, string propNumber)
        {
            try
            {
                RootObject myRoot = FixedAlertSource.GetRootJson();

                FixedAlertSource obj = new FixedAlertSource();
                obj.NewValue = NewValue;
                obj.GroupIdFilter = GroupValue;
                obj.Name = NameValue;
                obj.SelectedID = id;
                obj.workflowType = workflowType;
                obj.propAction = "Edit";
                obj.propNumber = propNumber;

                if (SiteGlobal.SCOMAuth)
                {
                    using (((WindowsIdentity)User.Identity).Impersonate())
                    {
                        obj.UserName = User.Identity.Name;
                    }
                }
                else
                {
                    obj.UserName = "";
                }

                myRoot = FixedAlertSource.AddOrEditProperty(obj, myRoot);
                FixedAlertSource.WriteRootJson(myRoot);

            }
            catch (Exception ex)
            {
                Common.LogEvent("Error Editing Workflow " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw ex;
            }

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Lists the cached workflows sorted by ClassName. When id is given, it is treated as a
        /// comma-separated list and passed on split. A null id passes null.
        /// </summary>
        public PartialViewResult RuleMonitors(string id)
        {

            if (Session["sessionWorkflows"] == null)
            {
                Session["sessionWorkflows"] = Workflow.GetWorkflowsSQL();
            }

            List<Workflow> sessionWorkflows = ((List<Workflow>)Session["sessionWorkflows"]).OrderBy(o => o.ClassName).ToList();

            string[] mySplit = null;
            if (id != null)
            {
                mySplit = id.Split(',');
            }

            MMTargetObjects model = new MMTargetObjects();
            model.TargetObjectsList = MMTargetObjects.GetRuleMonitors(sessionWorkflows, mySplit);
            return PartialView("_PartialRuleMonitors", model);
        }

        /// <summary>
        /// Unlike the workflow and group lists, alerts are queried on every call and are not cached
        /// in the session.
        /// </summary>
        public PartialViewResult Alerts(string id)
        {
            List<Workflow> objAlerts = Workflow.GetSCOMAlertsSQL();

            string[] mySplit = null;
            if (id != null)
            {
                mySplit = id.Split(',');
            }

            MMTargetObjects model = new MMTargetObjects();
            model.TargetObjectsList = MMTargetObjects.GetAlerts(objAlerts, mySplit);
            return PartialView("_PartialAlerts", model);
        }

        /// <summary>
        /// The initial flag chooses between two partial views built over the same field list.
        /// </summary>
        public PartialViewResult GetSnowFieldSet(bool initial)
        {
            try
            {
                if (Session["sessionSnowFields"] == null)
                {
                    string snowOauthToken = "";

                    if (SiteGlobal.snowOauth)
                    {
                        if (Session["sessionSnowToken"] == null)
                        {
                            Session["sessionSnowToken"] = ServiceNowFunctions.GetToken().access_token;
                        }

                        snowOauthToken = (string)Session["sessionSnowToken"];
                    }

                    // The session key is set only after the call returns, so a failure leaves it
                    // empty and the next request tries again.
                    Session["sessionSnowFields"] = ServiceNowFunctions.GetSnowAPIFields(snowOauthToken);
                }

                Rootobject mySnowFieldsRoot = (Rootobject)Session["sessionSnowFields"];

                MMTargetObjects model = new MMTargetObjects();
                model.TargetObjectsList = MMTargetObjects.GetSnowFieldNames(mySnowFieldsRoot);

                if (initial)
                {
                    return PartialView("_PartialInitialSnow", model);
                }
                else
                {
                    return PartialView("_PartialSnow", model);
                }
            }
            catch (Exception ex)
            {
                // Json.NET uses this message when the text it parses is not JSON. Such a reply
                // from ServiceNow is therefore shown as a connection error and logged, while other
                // errors show their own message and are not logged.
                if (ex.Message.Contains("Unexpected character encountered while parsing"))
                {
                    ViewData["myException"] = "Error Connecting to ServiceNow";
                    Common.LogEvent("Error Connecting to ServiceNow:  " + ex.Message, EventLogEntryType.Error, 11);
                }
                else
                {
                    ViewData["myException"] = ex.Message;
                }
                return PartialView("_PartialSnowError");
            }
        }

        /// <summary>
        /// Builds the target-object model from the cached SCOM groups, loading them with
        /// GetGroupsSQL on first use.
        /// </summary>
        public PartialViewResult GetObjects()
        {
            if (Session["sessionGroups"] == null)
            {
                Session["sessionGroups"] = ScomObjects.GetGroupsSQL();
            }
            List<ScomObjects> sessionGroups = (List<ScomObjects>)Session["sessionGroups"];


            MMTargetObjects model = MMTargetObjects.GetTargetObjectsSQL(sessionGroups);
            return PartialView("_TargetObjectsPartial", model);
        }
    }
}
