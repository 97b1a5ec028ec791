/*
 * Renders the input for a new resolution value, choosing both the field name and the kind of
 * control from the model. An edit form gets the name EditNewValue and any other form gets
 * NewValue. A Status of Yes produces a dropdown of Model.Values; any other Status produces an
 * empty text box.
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
    
    public class _Page_Views_Home__PartialResolution_cshtml : System.Web.Mvc.WebViewPage<AlertUpdate.Models.Resolution> {
        public _Page_Views_Home__PartialResolution_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("<div");

WriteLiteral(" id=\"ResolutionDDL\"");

WriteLiteral(">\r\n\r\n");

            
            #line 6 "..\..\Views\Home\_PartialResolution.cshtml"
   
    string NewValue = "NewValue";
    // The comparison is exact and case-sensitive, so "Edit" or a null FormType keeps the name
    // NewValue.
    if (Model.FormType == "edit")
    {
        NewValue = "EditNewValue";
    }

    // For example, FormType "edit" with Status "No" gives an empty text box named EditNewValue,
    // and Status "Yes" gives a dropdown with that same name.
    if (Model.Status == "Yes")
    {

            
            #line default
            #line hidden
            
            #line 13 "..\..\Views\Home\_PartialResolution.cshtml"
   Write(Html.DropDownList(NewValue, Model.Values, new { @class = "form-control", @placeholder = "Select Resolution State" }));

            
            #line default
            #line hidden
            
            #line 13 "..\..\Views\Home\_PartialResolution.cshtml"
                                                                                                                              

            
            #line default
            #line hidden
            
            #line 14 "..\..\Views\Home\_PartialResolution.cshtml"
             }
    else
    {

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\Home\_PartialResolution.cshtml"
   // The value is an empty string, but MVC still fills the box from ModelState when a value was
   // posted under the same name.
   Write(Html.TextBox(NewValue, "", new { @class = "form-control" }));

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\Home\_PartialResolution.cshtml"
                                                                     

            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\Home\_PartialResolution.cshtml"
             }
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n</div>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
