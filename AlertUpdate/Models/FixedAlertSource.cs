/*
 * Form model for adding or changing one property rule in an alert source, with static helpers that
 * load, update and save the JSON rule file. A caller reads the file with GetRootJson, merges the
 * submitted form with AddOrEditProperty, which changes the object in place and returns it, and
 * then saves with WriteRootJson. Both file methods take their path from the ConfigurationFilePath
 * app setting. GetTargetObjects and GetCustomFields build the dropdowns for SCOM groups and
 * ServiceNow fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Mvc;
using System.Web.Configuration;
using System.IO;
using Newtonsoft.Json;
using System.Globalization;

namespace AlertUpdate.Models
{
    public class FixedAlertSource
    {
        public string SelectedID { get; set; }
        public string workflowType { get; set; }
        [DisplayName("ServiceNow Field")]
        public string Name { get; set; }
        [DisplayName("SCOM Group")]
        public string GroupIdFilter { get; set; }
        [DisplayName("ServiceNow Value")]
        public string NewValue { get; set; }
        /// <summary>
        /// Index, held as text, of the property to overwrite when propAction is "Edit"; it is
        /// ignored otherwise.
        /// </summary>
        public string propNumber { get; set; }
        /// <summary>
        /// Only the exact value "Edit" selects edit-by-index; any other value, null included, means
        /// add-or-update by name and group.
        /// </summary>
        public string propAction { get; set; }
        public string UserName { get; set; }
        public List<ScomObjects> scomObjects { get; set; }
        public List<SelectListItem> TargetObjectsList { get; set; }
        public List<SelectListItem> CustomFieldsList { get; set; }


        /// <summary>
        /// Maps each SCOM group to an item that shows its name and carries its GUID, without the
        /// blank first entry that MMTargetObjects.GetTargetObjectsSQL adds.
        /// </summary>
        public static List<SelectListItem> GetTargetObjects(List<ScomObjects> scomGroups)
        {
            List<SelectListItem> groupList = new List<SelectListItem>();

            foreach (ScomObjects sg in scomGroups)
            {
                groupList.Add(new SelectListItem { Text = sg.objname, Value = sg.objguid });
            }

            return groupList;
        }

        public static List<SelectListItem> GetCustomFields(Rootobject sessionSnowFields)
        {
            return MMTargetObjects.GetSnowFieldNames(sessionSnowFields);
        }


        /// <summary>
        /// Handles three cases. If no alert source has SelectedID yet, a new one is created with a
        /// single property and workflowType as its Type. If the source exists and propAction is
        /// "Edit", the property at position propNumber is overwritten. Otherwise, a property
        /// matching both Name and GroupIdFilter gets the new value, or a new property is appended.
        /// In both branches for an existing source, the submitted UserName replaces the stored one.
        /// </summary>
        public static RootObject AddOrEditProperty(FixedAlertSource fixedAlertSource, RootObject jsonOutput)
        {
            List<Property> propertiesToModify = new List<Property>();

            if (jsonOutput.ConnectorConfig.AlertSources.AlertSource.Where(p => p.Id == fixedAlertSource.SelectedID).Count() == 0)
            {

                AlertSource alertSourceItem = new AlertSource()
                {
                    Id = fixedAlertSource.SelectedID,
                    Type = fixedAlertSource.workflowType,
                    UserName = fixedAlertSource.UserName
                };

                Property prop = new Property()
                {
                    Name = fixedAlertSource.Name,
                    GroupIdFilter = fixedAlertSource.GroupIdFilter,
                    NewValue = fixedAlertSource.NewValue
                };

                propertiesToModify.Add(prop);

                PropertiesToModify propModify = new PropertiesToModify()
                {
                    Property = propertiesToModify
                };

                alertSourceItem.PropertiesToModify = propModify;

                jsonOutput.ConnectorConfig.AlertSources.AlertSource.Add(alertSourceItem);
            }
            else
            {
                foreach (AlertSource alertSourceItem in jsonOutput.ConnectorConfig.AlertSources.AlertSource)
                {
                    if (alertSourceItem.Id == fixedAlertSource.SelectedID)
                    {
                        if (fixedAlertSource.propAction == "Edit")
                        {
                            // A propNumber of "2" selects the third entry. Convert.ToInt16 throws
                            // on non-numeric text, and an index past the end of the list throws
                            // ArgumentOutOfRangeException.
                            Property prop = alertSourceItem.PropertiesToModify.Property[Convert.ToInt16(fixedAlertSource.propNumber)];

                            prop.Name = fixedAlertSource.Name;
                            prop.GroupIdFilter = fixedAlertSource.GroupIdFilter;
                            prop.NewValue  = fixedAlertSource.NewValue;
                        }
                        else
                        {
                            bool foundMatch = false;
                            Property prop = new Property();

                            foreach (Property propModItem in alertSourceItem.PropertiesToModify.Property)
                            {
                                // Matching needs both Name and GroupIdFilter, so the same field
                                // with a different group is appended as a separate property
                                // instead of overwriting this one.
                                if (propModItem.GroupIdFilter == fixedAlertSource.GroupIdFilter && propModItem.Name == fixedAlertSource.Name)
                                {
                                    foundMatch = true;
                                    prop = propModItem;
                                    break;
                                }
                            }

                            if(foundMatch)
                            {
                                // Name and GroupIdFilter already equal the submitted values here,
                                // so in effect only NewValue changes.
                                prop.Name = fixedAlertSource.Name;
                                prop.GroupIdFilter = fixedAlertSource.GroupIdFilter;
                                prop.NewValue = fixedAlertSource.NewValue;
                            }
                            else
                            {
                                Property myProp = new Property()
                                {
                                    Name = fixedAlertSource.Name,
                                    GroupIdFilter = fixedAlertSource.GroupIdFilter,
                                    NewValue = fixedAlertSource.NewValue
                                };

                                alertSourceItem.PropertiesToModify.Property.Add(myProp);
                            }
                        
                        }

                        alertSourceItem.UserName = fixedAlertSource.UserName;

                    }
                }

            }
            return jsonOutput;
        }

        public static RootObject GetRootJson()
        {
            string myConfigurationFilePath = WebConfigurationManager.AppSettings["ConfigurationFilePath"];
            // Reads the whole file and deserializes it; RootObject's JsonIgnore members come back
            // null.
            return JsonConvert.DeserializeObject<RootObject>(File.ReadAllText(
                string.Format(CultureInfo.InvariantCulture, myConfigurationFilePath)));
        }

        public static void WriteRootJson(RootObject jsonOutput)
        {
            string configurationFilePath = WebConfigurationManager.AppSettings["ConfigurationFilePath"];
            // The indented output replaces the whole file; JsonIgnore members such as
            // RootObject.Resolutions and Property.GroupName are not written.
            string json = JsonConvert.SerializeObject(jsonOutput, Formatting.Indented);
            File.WriteAllText(configurationFilePath, json);
        }

    }
}
