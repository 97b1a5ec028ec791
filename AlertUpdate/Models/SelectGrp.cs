/*
 * Pairs a class name with an MVC SelectListGroup for grouped drop-down options.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;


namespace AlertUpdate.Models
{
    public class SelectGrp
    {
        public string ClassName {get; set;}
        public SelectListGroup GroupName { get; set; }
    }
}
