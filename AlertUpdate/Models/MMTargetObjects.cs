/*
 * Builds MVC SelectListItem lists for dropdowns from SCOM groups, workflows, alerts and ServiceNow
 * field definitions. The group and field lists start with a blank item. The rule and alert lists
 * start with one only when nothing is preselected, and they group items under SelectListGroup
 * headers, one per distinct class name or workflow type. Preselection compares values against a
 * caller-supplied array using exact string matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace AlertUpdate.Models
{
    public class MMTargetObjects
    {
        public List<SelectListItem> TargetObjectsList { get; set; }

        /// <summary>
        /// Puts an empty item first, then adds one item per group in input order, with the name as
        /// text and the GUID as value.
        /// </summary>
        public static MMTargetObjects GetTargetObjectsSQL(List<ScomObjects> groups)
        {

            MMTargetObjects omObjects = new MMTargetObjects();

            List<SelectListItem> targObjList = new List<SelectListItem>();
            targObjList.Add(new SelectListItem { Text = "", Value = "" });
            foreach (ScomObjects group in groups)
            {
                targObjList.Add(new SelectListItem { Text = group.objname, Value = group.objguid.ToString() });
            }

            omObjects.TargetObjectsList = targObjList;

            return omObjects;

        }

        /// <summary>
        /// splitObjectNames must already be lower case, because only the management pack name is
        /// lowered before the Contains check. A null array means nothing is preselected.
        /// </summary>
        public static List<SelectListItem> GetSelectListMPs(List<Workflow> workflows, string[] splitObjectNames)
        {
            List<SelectListItem> targObjList = new List<SelectListItem>();
            // Adds one item per workflow, so a management pack used by several workflows appears
            // several times.
            foreach (Workflow workflow in workflows)
            {
                if (splitObjectNames != null)
                {
                    if (splitObjectNames.Contains(workflow.ManagementPack.ToLower()))
                    {
                        targObjList.Add(new SelectListItem { Text = workflow.ManagementPack, Value = workflow.ManagementPack, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = workflow.ManagementPack, Value = workflow.ManagementPack });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = workflow.ManagementPack, Value = workflow.ManagementPack });
                }
            }

            return targObjList;
        }
        /// <summary>
        /// Preselection here depends on the workflow's management pack, not its class, so every
        /// class of a chosen pack is marked selected; as with GetSelectListMPs, splitObjectNames
        /// must be lower case.
        /// </summary>
        public static List<SelectListItem> GetTargetClasses(List<Workflow> workflows, string[] splitObjectNames)
        {
            List<SelectListItem> targObjList = new List<SelectListItem>();
            foreach (Workflow workflow in workflows)
            {
                if (splitObjectNames != null)
                {
                    if (splitObjectNames.Contains(workflow.ManagementPack.ToLower()))
                    {
                        targObjList.Add(new SelectListItem { Text = workflow.ClassName, Value = workflow.ClassName, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = workflow.ClassName, Value = workflow.ClassName });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = workflow.ClassName, Value = workflow.ClassName });
                }
            }

            return targObjList;
        }

        public static List<SelectListItem> GetRuleMonitors(List<Workflow> workflows, string[] splitIDs)
        {
            List<SelectGrp> selectGrps = new List<SelectGrp>();

            // GroupBy followed by First keeps one workflow per class name in first-seen order, so
            // items of the same class share one SelectListGroup instance.
            foreach (Workflow workflow in workflows.GroupBy(x => x.ClassName).Select(x => x.First()).ToList())
            {
                selectGrps.Add(new SelectGrp() { ClassName = workflow.ClassName, GroupName = new SelectListGroup { Name = "Class: " + workflow.ClassName } });
            }


            List<SelectListItem> targObjList = new List<SelectListItem>();
            // The blank item appears only when no ID array is passed; with an array, even an empty
            // one, there is no blank entry.
            if (splitIDs == null)
            {
                targObjList.Add(new SelectListItem { Text = "", Value = "" });
            }

            foreach (Workflow workflow in workflows)
            {
                // Find always returns a group, because every distinct class name was added above.
                SelectGrp myGrp  = selectGrps.Find(item => item.ClassName == workflow.ClassName);
                if (splitIDs != null)
                {
                    // The match is case-sensitive: splitIDs {"a1"} marks only the workflow whose
                    // iD is exactly "a1".
                    if (splitIDs.Contains(workflow.iD))
                    {
                        targObjList.Add(new SelectListItem { Text = workflow.Name, Value = workflow.iD, Group = myGrp.GroupName, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = workflow.Name, Value = workflow.iD, Group = myGrp.GroupName });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = workflow.Name, Value = workflow.iD, Group = myGrp.GroupName });
                }
            }

          return targObjList;
        }
        public static List<SelectListItem> GetAlerts(List<Workflow> alerts, string[] splitIDs)
        {
            List<SelectGrp> selectGrps = new List<SelectGrp>();

            // Same grouping as GetRuleMonitors, but keyed by WorkFlowType, with
            // SelectGrp.ClassName holding the type and the header showing it without the "Class: "
            // prefix.
            foreach (Workflow alert in alerts.GroupBy(x => x.WorkFlowType).Select(x => x.First()).ToList())
            {
                selectGrps.Add(new SelectGrp() { ClassName = alert.WorkFlowType,
                    GroupName = new SelectListGroup { Name = alert.WorkFlowType } });
            }


            List<SelectListItem> targObjList = new List<SelectListItem>();
            if (splitIDs == null)
            {
                targObjList.Add(new SelectListItem { Text = "", Value = "" });
            }

            foreach (Workflow alert in alerts)
            {
                SelectGrp myGrp = selectGrps.Find(item => item.ClassName == alert.WorkFlowType);
                if (splitIDs != null)
                {
                    if (splitIDs.Contains(alert.iD))
                    {
                        targObjList.Add(new SelectListItem { Text = alert.Name, Value = alert.iD, Group = myGrp.GroupName, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = alert.Name, Value = alert.iD, Group = myGrp.GroupName });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = alert.Name, Value = alert.iD, Group = myGrp.GroupName });
                }
            }

            return targObjList;
        }
        /// <summary>
        /// Each ServiceNow field becomes an item that shows its column label and carries its
        /// element name.
        /// </summary>
        public static List<SelectListItem> GetSnowFieldNames(Rootobject snowFields)
        {

            List<SelectListItem> targObjList = new List<SelectListItem>();
            targObjList.Add(new SelectListItem { Text = "", Value = "" });
            foreach (Result field in snowFields.result)
            {
                targObjList.Add(new SelectListItem { Text = field.column_label, Value = field.element });
            }
            // Removes every item whose text and value are both empty, both the one added first and
            // any such field, then inserts a single blank at the top, so exactly one item with
            // empty text and value remains, first in the list.
            targObjList.RemoveAll(x => x.Text == "" && x.Value == "");
            targObjList.Insert(0, new SelectListItem { Text = "", Value = "" });

            return targObjList;

        }


    }
}
