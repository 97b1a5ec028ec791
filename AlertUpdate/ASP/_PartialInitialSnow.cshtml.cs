/*
 * Renders one ServiceNow field dropdown from the model's TargetObjectsList and gives it an id with
 * a random numeric suffix. The chosen-select class lets the page's ajaxComplete handler style it,
 * and the snowselect class is how CreateBtn finds it when collecting fields.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.ComponentModel.DataAnnotations;
    using AlertUpdate.Models;
    using AlertUpdate.Helpers;
    using System.Web.UI.WebControls.Expressions;
    using System.Xml.XPath;
    
    public class _Page_Views_Home__PartialInitialSnow_cshtml : System.Web.Mvc.WebViewPage<AlertUpdate.Models.MMTargetObjects> {
        public _Page_Views_Home__PartialInitialSnow_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            
            #line 2 "..\..\Views\Home\_PartialInitialSnow.cshtml"
  
    Random generator = new Random();
    // Next's upper bound is exclusive, so the suffix lies between 0 and 1999. For example, a draw
    // of 457 gives the name and id snowDDL457.
    Int32 rndInt = generator.Next(0, 2000);
    string snowDDLid = "snowDDL" + rndInt.ToString();

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n\r\n");

WriteLiteral("    ");

            
            #line 8 "..\..\Views\Home\_PartialInitialSnow.cshtml"
// The same string is used as both name and id, and it is also the key used to look up any posted
// or model value for the list.
Write(Html.DropDownList(snowDDLid, Model.TargetObjectsList, new { @class = "chosen-select snowselect", @data_placeholder = "Select ServiceNow Field" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
