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
        /// Puts a blank item first so the list starts with no selection.
        /// </summary>
        public static MMTargetObjects GetTargetObjectsSQL(List<ScomObjects> omComputers)
        {

            MMTargetObjects omObjects = new MMTargetObjects();

            List<SelectListItem> targObjList = new List<SelectListItem>();
            targObjList.Add(new SelectListItem { Text = "", Value = "" });
            foreach (ScomObjects omComputer in omComputers)
            {
                targObjList.Add(new SelectListItem { Text = omComputer.objname, Value = omComputer.objguid.ToString() });
            }

            omObjects.TargetObjectsList = targObjList;

            return omObjects;

        }

        /// <summary>
        /// splitobejctNames must already be lower case, because only the management pack name is
        /// lowered before the Contains check. A null array means nothing is preselected.
        /// </summary>
        public static List<SelectListItem> GetSelectListMPs(List<Workflow> omComputers, string[] splitobejctNames)
        {
            List<SelectListItem> targObjList = new List<SelectListItem>();
            foreach (Workflow omComputer in omComputers)
            {
                if (splitobejctNames != null)
                {
                    if (splitobejctNames.Contains(omComputer.ManagementPack.ToLower()))
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.ManagementPack, Value = omComputer.ManagementPack, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.ManagementPack, Value = omComputer.ManagementPack });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = omComputer.ManagementPack, Value = omComputer.ManagementPack });
                }
            }

            return targObjList;
        }
        /// <summary>
        /// Selection is decided by management pack name, not class name, so every class in a chosen
        /// pack is preselected.
        /// </summary>
        public static List<SelectListItem> GetTargetClasses(List<Workflow> omComputers, string[] splitobejctNames)
        {
            List<SelectListItem> targObjList = new List<SelectListItem>();
            foreach (Workflow omComputer in omComputers)
            {
                if (splitobejctNames != null)
                {
                    if (splitobejctNames.Contains(omComputer.ManagementPack.ToLower()))
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.ClassName, Value = omComputer.ClassName, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.ClassName, Value = omComputer.ClassName });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = omComputer.ClassName, Value = omComputer.ClassName });
                }
            }

            return targObjList;
        }

        /// <summary>
        /// Builds one option group per distinct ClassName, keeping the first workflow of each.
        /// Items are then labelled by their class group, so Find always succeeds.
        /// </summary>
        public static List<SelectListItem> GetRuleMonitors(List<Workflow> omComputers, string[] splitIDs)
        {
            List<SelectGrp> selectGrps = new List<SelectGrp>();

            foreach (Workflow omComputer in omComputers.GroupBy(x => x.ClassName).Select(x => x.First()).ToList())
            {
                selectGrps.Add(new SelectGrp() { ClassName = omComputer.ClassName, GroupName = new SelectListGroup { Name = "Class: " + omComputer.ClassName } });
            }


            List<SelectListItem> targObjList = new List<SelectListItem>();
            // The blank placeholder is added only when nothing is preselected.
            if (splitIDs == null)
            {
                targObjList.Add(new SelectListItem { Text = "", Value = "" });
            }

            foreach (Workflow omComputer in omComputers)
            {
                SelectGrp myGrp  = selectGrps.Find(item => item.ClassName == omComputer.ClassName);
                if (splitIDs != null)
                {
                    // IDs are compared exactly, so they must match the case of the workflow's iD.
                    if (splitIDs.Contains(omComputer.iD))
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.Name, Value = omComputer.iD, Group = myGrp.GroupName, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.Name, Value = omComputer.iD, Group = myGrp.GroupName });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = omComputer.Name, Value = omComputer.iD, Group = myGrp.GroupName });
                }
            }

          return targObjList;
        }
        /// <summary>
        /// Same as GetRuleMonitors, but groups by WorkFlowType; a group's ClassName holds the type
        /// name.
        /// </summary>
        public static List<SelectListItem> GetAlerts(List<Workflow> omComputers, string[] splitIDs)
        {
            List<SelectGrp> selectGrps = new List<SelectGrp>();

            foreach (Workflow omComputer in omComputers.GroupBy(x => x.WorkFlowType).Select(x => x.First()).ToList())
            {
                selectGrps.Add(new SelectGrp() { ClassName = omComputer.WorkFlowType,
                    GroupName = new SelectListGroup { Name = omComputer.WorkFlowType } });
            }


            List<SelectListItem> targObjList = new List<SelectListItem>();
            if (splitIDs == null)
            {
                targObjList.Add(new SelectListItem { Text = "", Value = "" });
            }

            foreach (Workflow omComputer in omComputers)
            {
                SelectGrp myGrp = selectGrps.Find(item => item.ClassName == omComputer.WorkFlowType);
                if (splitIDs != null)
                {
                    if (splitIDs.Contains(omComputer.iD))
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.Name, Value = omComputer.iD, Group = myGrp.GroupName, Selected = true });
                    }
                    else
                    {
                        targObjList.Add(new SelectListItem { Text = omComputer.Name, Value = omComputer.iD, Group = myGrp.GroupName });
                    }
                }
                else
                {
                    targObjList.Add(new SelectListItem { Text = omComputer.Name, Value = omComputer.iD, Group = myGrp.GroupName });
                }
            }

            return targObjList;
        }
        /// <summary>
        /// Any results with an empty label and an empty element are removed together with the first
        /// blank item. Then a single blank item is put back at the top, so there is never more than
        /// one blank entry.
        /// </summary>
        public static List<SelectListItem> GetSnowFieldNames(Rootobject omComputers)
        {

            List<SelectListItem> targObjList = new List<SelectListItem>();
            targObjList.Add(new SelectListItem { Text = "", Value = "" });
            foreach (Result omComputer in omComputers.result)
            {
                targObjList.Add(new SelectListItem { Text = omComputer.column_label, Value = omComputer.element });
            }
            targObjList.RemoveAll(x => x.Text == "" && x.Value == "");
            targObjList.Insert(0, new SelectListItem { Text = "", Value = "" });

            return targObjList;

        }


    }
}
