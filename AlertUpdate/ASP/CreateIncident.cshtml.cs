/*
 * Renders the page that turns selected monitoring alerts into a ServiceNow incident, along with
 * the browser script that drives it. Execute writes a form in which the alert list and the first
 * field dropdown start as placeholders. Once the document is ready, the Scripts section fetches
 * both by GET and swaps them in. Each Add Field click appends another field row from the same
 * endpoint. Create gathers every field and value pair plus the chosen alert value, posts them, and
 * writes the reply into formSection while the loading block is visible.
 */
namespace ASP {
    using System;
    using System.Linq;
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
    using System.ComponentModel;
    using AlertUpdate.Models;
    using AlertUpdate.Helpers;
    using System.Web.UI.WebControls.Expressions;
    using System.Xml.XPath;
    
    /// <summary>
    /// Page for creating an incident from selected alerts. The model supplies ObjectParameter, which
    /// selects the alerts loaded into the page.
    /// </summary>
    public class _Page_Views_Home_CreateIncident_cshtml : System.Web.Mvc.WebViewPage<AlertUpdate.Models.MMObjects> {
        public _Page_Views_Home_CreateIncident_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                // Casts the running application object to global_asax; if the application is of
                // another type the cast throws InvalidCastException.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"pTop10\"");

WriteLiteral("></div>\r\n\r\n");

            
            #line 8 "..\..\Views\Home\CreateIncident.cshtml"
 // The unobtrusive Ajax options make a submission of this form post its fields, replace the
 // contents of formSection with the reply, and show divloading while the request runs.
 using (Ajax.BeginForm(new AjaxOptions
            {
                HttpMethod = "post",
                InsertionMode = InsertionMode.Replace,
                UpdateTargetId = "formSection",
                LoadingElementId = "divloading"
            }))
            {

                
            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\Home\CreateIncident.cshtml"
           // The anti-forgery token is written inside the form so that it is sent when the form is
           // submitted. CreateBtn sends its own POST request with the same token.
           Write(Html.AntiForgeryToken());

            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\Home\CreateIncident.cshtml"
                                         

WriteLiteral("    <div");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 18 "..\..\Views\Home\CreateIncident.cshtml"
   // Passing true limits the summary to model-level errors, so errors tied to a single property
   // are not listed here.
   Write(Html.ValidationSummary(true, "", new { @class = "text-danger" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"container special-Containter\"");

WriteLiteral(">\r\n            <div>\r\n                <span");

WriteLiteral(" class=\"customfontBd iconBar\"");

WriteLiteral(">Create ServiceNow Incident from SCOM Alert</span>\r\n            </div>\r\n\r\n        " +
"    <hr />\r\n\r\n            <div");

WriteLiteral(" class=\"form-group pTop10\"");

WriteLiteral(">\r\n                <label");

WriteLiteral(" class=\"control-label col-xs-4 customfontLt category \"");

WriteLiteral(">Alerts:</label>\r\n                <div");

WriteLiteral(" class=\"col-xs-8\"");

WriteLiteral(">\r\n                    <div");

// The spinner inside this element stays visible until the Alerts request succeeds and its html()
// call replaces the whole contents.
WriteLiteral(" id=\"RuleMonitorTempDDL\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"spinnerTwo\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" class=\"bounce1\"");

WriteLiteral("></div>\r\n                            <div");

WriteLiteral(" class=\"bounce2\"");

WriteLiteral("></div>\r\n                            <div");

WriteLiteral(" class=\"bounce3\"");

WriteLiteral("></div>\r\n                        </div>\r\n                    </div>\r\n           " +
"     </div>\r\n            </div>\r\n\r\n\r\n\r\n            <hr />\r\n\r\n            <div");

WriteLiteral(" id=\"ServiceNow\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n\r\n                    <div");

WriteLiteral(" class=\"col-xs-4\"");

WriteLiteral(">\r\n                        <div");

// This placeholder select is thrown away when the initial GetSnowFieldSet response replaces the
// contents of SnowDDL.
WriteLiteral(" id=\"SnowDDL\"");

WriteLiteral(">\r\n                            <select");

WriteLiteral(" class=\"form-control snowselect\"");

WriteLiteral(" data-placeholder=\"Select ServiceNow Field\"");

WriteLiteral(">\r\n                                <option></option>\r\n                            </select" +
">\r\n                        </div>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"col-xs-8\"");

WriteLiteral(">\r\n                        <div>\r\n");

WriteLiteral("                            ");

            
            #line 70 "..\..\Views\Home\CreateIncident.cshtml"
                       // The snowvalue class is what CreateBtn collects, so this box becomes the
                       // value for the first snowselect dropdown in document order.
                       Write(Html.Editor("Urgency", new { htmlAttributes = new { @class = "form-control input-lg snowvalue", @placeholder = "Enter Value to be set in ServiceNow Incident" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n               " +
" </div>\r\n            </div>\r\n\r\n            <div");

WriteLiteral(" id=\"Cool\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" id=\"Cool2\"");

WriteLiteral("></div>\r\n\r\n            <div");

// addField inserts each new field row just before the last element with this class, so rows appear
// in click order above the Add Field button.
WriteLiteral(" class=\"after-add-more\"");

WriteLiteral("></div>\r\n\r\n            <div>\r\n                <button");

WriteLiteral(" onclick=\"addField()\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"CustomBlue__Button\"");

WriteLiteral(">+ Add Field</button>\r\n            </div>\r\n\r\n");

WriteLiteral("            <hr />\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"col-xs-4\"");

WriteLiteral("></div>\r\n            <div");

WriteLiteral(" class=\"col-xs-8\"");

WriteLiteral(">\r\n                <div");

// The Create result is written into formSection, which stands after divloading, so the loading
// indicator still shows for every later create.
WriteLiteral(" id=\"divloading\"");

// Starts hidden; both the form's LoadingElementId and CreateBtn show it, and CreateBtn's complete
// handler hides it again whether the post succeeded or failed.
WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"spinnerTwo\"");

WriteLiteral(" style=\"padding-left: 150px; padding-top: 40px\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" class=\"bounce1\"");

WriteLiteral("></div>\r\n                            <div");

WriteLiteral(" class=\"bounce2\"");

WriteLiteral("></div>\r\n                            <div");

WriteLiteral(" class=\"bounce3\"");

WriteLiteral("></div>\r\n                        </div>\r\n                        <div");

WriteLiteral(" class=\"customfont Orangecl fnt20\"");

WriteLiteral(" style=\"padding-left: 80px\"");

WriteLiteral(">Creating Incident in ServiceNow</div>\r\n                        <div>\r\n" +
"                        </div>\r\n                </div>\r\n                <div id=\"formSection\"></div>\r\n                <d" +
"iv");

WriteLiteral(" class=\"form-group pull-right\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" onclick=\"CreateBtn()\"");

WriteLiteral(" class=\"Custom__Button\"");

WriteLiteral(">Create</button>\r\n                </div>\r\n\r\n\r\n            </div>\r\n        </div>" +
"\r\n        </div>\r\n");

            
            #line 129 "..\..\Views\Home\CreateIncident.cshtml"

            }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n");

            
            #line 134 "..\..\Views\Home\CreateIncident.cshtml"
 // The layout places this block where it renders the Scripts section, so the script runs after the
 // page markup it reads is in place.
 DefineSection("Scripts", () =>
{

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("    ");

            
            #line 136 "..\..\Views\Home\CreateIncident.cshtml"
// The jqueryval bundle is written before the inline scripts, so its validation code is loaded when
// they run.
Write(Scripts.Render("~/bundles/jqueryval"));

            
            #line default
            #line hidden
// Both GETs fire at the same time once the document is ready, and either may finish first. cache:
// false makes jQuery append a timestamp parameter, so the browser always fetches a fresh list.
WriteLiteral("\r\n\r\n<script>\r\n        $(document).ready(function() {\r\n            $.ajax({\r\n  " +
"              type: \"GET\",\r\n                url: \'");

            
            #line 142 "..\..\Views\Home\CreateIncident.cshtml"
 // ObjectParameter is written straight into the URL. It decides which alerts the Alerts action
 // returns.
 Write(Url.Action("Alerts", "Home", new { id = Model.ObjectParameter }));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                cache: false,\r\n                success: function (data) { $(\'#R" +
"uleMonitorTempDDL\').html(data); }\r\n            });\r\n\r\n             $.ajax({\r\n           " +
"     type: \"GET\",\r\n                url: \'");

            
            #line 149 "..\..\Views\Home\CreateIncident.cshtml"
                 // initial set to true asks for the first dropdown, which replaces SnowDDL.
                 // addField sends false and inserts its result instead.
                 Write(Url.Action("GetSnowFieldSet", "Home"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                 data: { \'initial\': true },\r\n                cache: false,\r\n  " +
"              success: function (data) {\r\n                    $(\'#SnowDDL\').html(data);\r\n     " +
"           }\r\n            });\r\n        });\r\n\r\n\r\n    function addField() {\r\n        $.ajax(" +
"{\r\n                type: \"GET\",\r\n                url: \'");

            
            #line 163 "..\..\Views\Home\CreateIncident.cshtml"
                Write(Url.Action("GetSnowFieldSet", "Home"));

            
            #line default
            #line hidden
// CreateBtn builds an object that maps each selected field to its value, using index i. Two rows
// with the same field keep only the later value. For example, fields [Urgency, Impact] with values
// [1, 2] give {"Urgency":"1","Impact":"2"}. The incident is sent as form data in a POST request,
// with the anti-forgery token that the form holds.
WriteLiteral("\',\r\n                data: { \'initial\': false },\r\n                cache: false,\r\n  " +
"              success: function (data) {\r\n                    $(\".after-add-more\").last(" +
").before(data);\r\n                }\r\n        });\r\n    }\r\n\r\n\r\n    function CreateBtn() {\r\n  " +
"      var selectArr = [];\r\n        var valueArr = [];\r\n\r\n        var monrulevalue = $(\"#MPsFo" +
"rClasses\").chosen().val();\r\n        var monrulevalue = $(\"#MPsForClasses\").chosen().val();\r\n\r\n  " +
"      //alert(monrulevalue);\r\n\r\n        $(\".snowselect\").each(function () {\r\n\r\n            se" +
"lectArr.push($(this).chosen().val());\r\n        });\r\n\r\n       $(\".snowvalue\").each(function () " +
"{\r\n           valueArr.push($(this).val());\r\n       });\r\n\r\n        var obj = {};\r\n        for " +
"(var i = 0; i < selectArr.length; i++) {\r\n            obj[selectArr[i]] = valueArr[i];\r\n        " +
"}\r\n\r\n        var asJSON = JSON.stringify(obj);\r\n        var coo = JSON.stringify(monrulevalue);" +
"\r\n\r\n        //alert(asJSON);\r\n\r\n        $(\'#divloading\').show();\r\n        $.ajax({\r\n        " +
"    type: \"POST\",\r\n            url: \'");

            
            #line 214 "..\..\Views\Home\CreateIncident.cshtml"
// Values are pulled at click time, so a row added after page load is included. Pairing is by
// position: the third snowselect goes with the third snowvalue. If a select has no matching value
// box, that key gets undefined, and JSON.stringify drops such keys from the result.
Write(Url.Action("ActionCreateIncident", "Home"));

            
            #line default
            #line hidden
// The ajaxComplete handler runs after every jQuery request on the page and re-applies chosen to
// .chosen-select elements, so dropdowns that arrive in later responses are styled too. The
// GetObjects load is bound with one(), so only the first click on collapseArrow fetches
// TempGroups, while every click toggles the arrow icon.
WriteLiteral("\',\r\n            data: { \'items\': asJSON, \'rulemon\': coo, \'__RequestVerificationToken\': $(\'input[name=__RequestVerificationToken]\').val() },\r\n            success: f" +
"unction (data) { $(\'#formSection\').html(data); },\r\n            complete: function(){\r\n          " +
"      $(\'#divloading\').hide();\r\n            }\r\n        });\r\n    }\r\n\r\n</script>\r\n\r\n    <script" +
">\r\n        $(document).ajaxComplete(function () {\r\n            $(\'.chosen-select\').chosen(" +
");\r\n        });\r\n    </script>\r\n    \r\n    <script>\r\n\r\n    $(\'#collapseArrow\').one(\"click" +
"\", function () {\r\n        //alert(\'single click\');\r\n\r\n\r\n            $.ajax({\r\n            " +
"    type: \"GET\",\r\n                url: \'");

            
            #line 241 "..\..\Views\Home\CreateIncident.cshtml"
 // GetObjects is called with no route values, so its reply does not depend on this page's model.
 Write(Url.Action("GetObjects", "Home"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                cache: false,\r\n                success: function (data) { $(\'#T" +
"empGroups\').html(data); }\r\n            });\r\n    });\r\n\r\n\r\n    $(document).ready(function () " +
"{\r\n        $(\'#collapseArrow\').click(function () {\r\n            $(\'#glydownup\').toggleClass(" +
"\"glyphicon-menu-down\").toggleClass(\"glyphicon-menu-up\");\r\n        });\r\n    });\r\n\r\n    </scri" +
"pt>\r\n\r\n\r\n");

            
            #line 256 "..\..\Views\Home\CreateIncident.cshtml"
});

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
