/*
 * Renders the fragment shown when more than one workflow is selected. It writes the model's
 * selectedID into a hidden paragraph, adds a New button, and shows a note that a single
 * configuration cannot be displayed for several workflows.
 */
namespace ASP {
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
    
    public class _Page_Views_Home_GetMultiSelectedWorkflows_cshtml : System.Web.Mvc.WebViewPage<AlertUpdate.Models.RootObject> {
        public _Page_Views_Home_GetMultiSelectedWorkflows_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("<p");

// The paragraph is hidden, so selectedID is not seen by the user but stays in the DOM where script
// can read it through the globalID id.
WriteLiteral(" id=\"globalID\"");

WriteLiteral(" hidden>");

            
            #line 3 "..\..\Views\Home\GetMultiSelectedWorkflows.cshtml"
                                     Write(Html.DisplayFor(m => m.selectedID));

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n<button");

// The button has no onclick attribute, so any behavior must be attached by script through its
// newBtn id.
WriteLiteral(" id=\"newBtn\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"Custom__Button\"");

WriteLiteral(">New</button>\r\n\r\n<p");

WriteLiteral(" style=\"text-align: center\"");

WriteLiteral(">Cannot display individual configuration when multiple workflows are selected.  New c" +
"onfiguration items can be created for multiple workflows.</p>");

        }
    }
}
#pragma warning restore 1591
