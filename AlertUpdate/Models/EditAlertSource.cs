/*
 * View model for editing one existing property of an alert source. It carries the same data as
 * FixedAlertSource under Edit-prefixed names, along with the dropdown lists for SCOM groups and
 * ServiceNow fields and a resolution state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;

namespace AlertUpdate.Models
{
    public class EditAlertSource
    {
        public string EditSelectedID { get; set; }
        [DisplayName("ServiceNow Field")]
        public string EditName { get; set; }
        public string EditUserName { get; set; }
        public string EditpropNumber { get; set; }
        [DisplayName("ServiceNow Value")]
        public string EditNewValue { get; set; }
        public string EditworkflowType { get; set; }
        public string EditPropName { get; set; }
        [DisplayName("SCOM Group")]
        public string EditGroupIdFilter { get; set; }
        public List<SelectListItem> EditTargetObjectsList { get; set; }
        public List<SelectListItem> EditCustomFieldsList { get; set; }
        public Resolution Resolution { get; set; }

    }
}
