/*
 * Renders a static help page as HTML. It starts with a navigation list linking six help topics.
 * Below that is an ordered walkthrough of sending new alerts of one kind to an incident queue,
 * with one screenshot per step, and the page ends with a support contact. The page class inherits
 * the MVC view base, and its single Execute method writes the whole response in one pass,
 * alternating literal HTML fragments with URLs computed at request time. The model type is object
 * and no model data is read, so the output depends only on the route table and the application's
 * virtual path.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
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
    
    #line 1 "..\..\Views\Help\Index.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// Typed to object because nothing from the model is used, so any action that returns this view
    /// can pass any model value without changing the output.
    /// </summary>
    public class _Page_Views_Help_Index_cshtml : System.Web.Mvc.WebViewPage<object> {
        
        
        #line hidden

        /// <summary>
        /// Casts the running application object to the application's own global_asax type; a
        /// non-null instance of another type makes the cast throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes markup strictly in document order. Each WriteLiteral emits fixed HTML as is, and
        /// each Write between them emits an HTML-encoded value. The opening and closing quotes of
        /// every href and src attribute are therefore split across neighbouring calls, so
        /// reordering or removing one call leaves the attribute around it unterminated.
        /// </summary>
        public override void Execute() {
            
WriteLiteral(@"



<div class=""container"">

    <div>
        <ul style=""list-style-type: none;padding-left: 0;"">
            <li><a href=""");

// Url.Action builds each link from the route table using an action name and a controller name
// rather than a fixed path. For example, the pair Index and Help resolves to whatever URL the
// routes map that pair to, so the navigation follows any route change.
Write(Url.Action("Index", "Help"));

// This first entry links back to the current page and carries a screen-reader-only "(current)"
// label, marking it as the active topic in the list.
WriteLiteral("\">Sending New SCOM Alerts to ServiceNow<span class=\"sr-only\">(current)</span></a></li>\r" +
"\n            <li><a href=\"");

Write(Url.Action("Individual", "Help"));

WriteLiteral("\">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a href=\"");

Write(Url.Action("Group", "Help"));

WriteLiteral("\">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n            <li><" +
"a href=\"");

Write(Url.Action("AdvancedAlert", "Help"));

WriteLiteral("\">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a" +
" href=\"");

Write(Url.Action("Manage", "Help"));

WriteLiteral("\">Manage</a></li>\r\n            <li><a href=\"");

Write(Url.Action("ServiceNow", "Help"));

WriteLiteral("\">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n        <" +
"div >\r\n            <h2>Sending New SCOM Alerts to ServiceNow</h2>\r\n            <br />\r\n         " +
"   <p>In this scenario I want to send all new SCOM alerts for Logical Disk Free space to the Wind" +
"ows Infrastructure Team Incident Queue in Service Now.</p>\r\n\r\n            <p>Steps:</p>\r\n\r\n      " +
"      <ol>\r\n                <li>\r\n                    Select an Alert in the SCOM Console. In t" +
"his case I select Logical Disk Free is low.\r\n                    <div>\r\n                        <img src=\"");

#line 45 "..\..\Views\Help\Index.cshtml"
                              // Href resolves the ~ prefix against the application root, so each
                              // screenshot loads whether the site is hosted at the root or under a
                              // sub-path. For example, ~/Content/Help/image002.png under an
                              // application at /app becomes /app/Content/Help/image002.png.
                              Write(Href("~/Content/Help/image002.png"));

#line default
#line hidden
WriteLiteral("\" />\r\n                    </div>\r\n                        <br />\r\n\r\n            " +
"            <br />\r\n</li>\r\n                <li>\r\n                    In the Tasks Pane, under Alert Tas" +
"ks.  I select Send New Alerts to ServiceNow\r\n                    <div><img src=\"");

#line 52 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image003.png"));

#line default
#line hidden
// A nested unordered list holds two side notes under the second step, each with its own
// screenshot, before the outer ordered list continues.
WriteLiteral("\" /></div>\r\n                    <br />\r\n                    <ul>\r\n                    " +
"    <li>\r\n                            <div style=\"color:coral\">Note: If you don’t see the Tas" +
"k Pane.  Go to View and select Tasks</div>\r\n                            <div><img src=\"");

#line 55 "..\..\Views\Help\Index.cshtml"
                                      Write(Href("~/Content/Help/image004.png"));

#line default
#line hidden
WriteLiteral("\" /></div>\r\n                            <br />\r\n                            <br />\r\n   " +
"                     </li>\r\n                        <li>\r\n                            <div style" +
"=\"color:coral\">\r\n                                Note: If you don’t see the Alert Tasks.  Mak" +
"e sure you have the SCOM To ServiceNow Connector Management Pack Installed.  If you need to inst" +
"all it you can find it at C:\\Program Files\\SCOM To ServiceNow Connector\\Management Pack\\SCOM.To" +
"ServiceNowConnector.xml on the server.\r\n                            </div>\r\n                  " +
"          <div><img src=\"");

#line 60 "..\..\Views\Help\Index.cshtml"
                                      Write(Href("~/Content/Help/image005.png"));

#line default
#line hidden
// In this verbatim string each doubled quote emits one quote character, and the first one closes
// the src attribute opened by the previous literal.
WriteLiteral(@""" /></div>
                            <br />
                            <br />
                        </li>
                    </ul>
                    <br />
                </li>
                <li>
                    Next, I select the ServiceNow Field(s) I want to set when a ServiceNow Incident is created.  In my case I want the Assignment Group to be set to “Windows Infrastructure Team”.  Then I click Create
                    <div><img src=""");

#line 70 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image006.png"));

#line default
#line hidden
WriteLiteral("\" /></div>\r\n                    <br />\r\n                    <br />\r\n            " +
"    </li>\r\n                <li>\r\n                    Now all new Logical Disk Free Space alerts" +
" will be sent to Service Now.  I want to test this so I right click on the alert.  Select Open, " +
"Health Explorer.\r\n                    <div><img src=\"");

#line 76 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image007.png"));

#line default
#line hidden
WriteLiteral("\" /></div>\r\n                    <br />\r\n                    <br />\r\n            " +
"    </li>\r\n                <li>\r\n                    In Health Explorer I select Reset Health an" +
"d Click Yes.  I click Close when it is done.\r\n                    <div><img src=\"");

#line 82 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image008.png"));

#line default
#line hidden
WriteLiteral("\" /></div>\r\n                    <br />\r\n                    <br />\r\n            " +
"    </li>\r\n                <li>\r\n                   When the Alert Comes back in.  I can see the" +
" Alert has a Resolution State of ServiceNow.\r\n                    <div><img src=\"");

#line 88 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image009.png"));

#line default
#line hidden
WriteLiteral(@""" /></div>
                    <br />
                    <br />
                </li>
                <li>
                    I double click on the alert and I can see the Owner is set to Assignment Group and the Ticket ID is set to the ticket number in ServiceNow.
                    <div><img src=""");

#line 95 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image010.png"));

#line default
#line hidden
WriteLiteral(@""" /></div>
                    <br />
                    <br />
                </li>
                <li>
                    Next, I open up ServiceNow and I can see the incident was created with Assignment group set to “Windows Infrastructure Team”
                    <div><img src=""");

#line 101 "..\..\Views\Help\Index.cshtml"
                              Write(Href("~/Content/Help/image011.png"));

#line default
#line hidden
// This final literal closes the ordered list, the content block and the outer container, balancing
// every div opened in the first literal; the mailto link is plain markup with no computed parts.
WriteLiteral(@""" /></div>
                    <br />
                    <br />
                </li>
            </ol>

            <br />
            <br />
            <p>For additional assistance please contact <a class=""Orangecl"" href=""mailto:support@evtenex.com"">support@evtenex.com</a></p>
        </div>

</div>




");

        }
    }
}
#pragma warning restore 1591
