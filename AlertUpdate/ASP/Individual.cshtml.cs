/*
 * Renders a fixed help page that explains how to turn one alert into an incident by hand, and
 * declares a small factory class that builds each help page type. Execute writes the navigation
 * list, an introduction and a four-step ordered list; the second step holds a nested list of two
 * coloured notes, each with its own screenshot. Image sources go through Href and link targets
 * through Url.Action, both inside WriteAttribute, while every other piece of markup is a raw
 * literal. The factory's static methods take no arguments, and each returns a new page instance
 * typed as object.
 */
namespace ASP {
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The model type is object and no member of the page reads Model, so the view renders
    /// identically whatever the controller passes.
    /// </summary>
    public class _Page_Views_Help_Individual_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_Individual_cshtml() {
        }

        /// <summary>
        /// Typed view of the current application object. The cast throws InvalidCastException if
        /// the application is some other class.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Sequential writes with no branches. The only run-time values are six URLs and six image
        /// paths.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li ><a");

// The value at 127 begins right after the seven-character href prefix at 120, and the closing
// quote is placed at 155. A null from Url.Action makes WriteAttribute skip the attribute instead
// of writing href="".
WriteAttribute("href", Tuple.Create(" href=\"", 120), Tuple.Create("\"", 155)
            
            #line 15 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 127), Tuple.Create<System.Object, System.Int32>(Url.Action("Index","Help")
            
            #line default
            #line hidden
, 127), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

// The '(current)' label is in an sr-only span on the first link only.
WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 261), Tuple.Create("\"", 301)
            
            #line 16 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 268), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual","Help")
            
            #line default
            #line hidden
, 268), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 373), Tuple.Create("\"", 408)
            
            #line 17 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 380), Tuple.Create<System.Object, System.Int32>(Url.Action("Group","Help")
            
            #line default
            #line hidden
, 380), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 498), Tuple.Create("\"", 541)
            
            #line 18 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 505), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert","Help")
            
            #line default
            #line hidden
, 505), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 624), Tuple.Create("\"", 660)
            
            #line 19 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 631), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage","Help")
            
            #line default
            #line hidden
, 631), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 697), Tuple.Create("\"", 737)
            
            #line 20 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 704), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow","Help")
            
            #line default
            #line hidden
, 704), false)
);

// One long string carries the heading, the scenario paragraph and the start of the first step.
// WriteLiteral does not HTML-encode, so the curly quotes and tags go out as written.
WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n    <div>\r\n        <h2>Sending an Individual Alert to ServiceNow</h2>\r\n        <br />\r\n        <p>In this scenario I want to enable my users to create a service now incident from an alert in SCOM.  T" +
"his might be a first level support team in charge of all SCOM alerts.  They might initially try to resolve" +
" alerts themselves, but often times more assistance is needed.  They can manually assign the SCOM alert to" +
" an incident in Service Now for another IT team to resolve.</p>\r\n\r\n        <p>Steps:</p>\r\n\r\n        <ol>\r\n            <li>\r\n                Select an Alert in the SCOM Console. In this case I select the SCOM Alert MSSQL on Windows: Product Version Compliance.  I know that the SQL team will have to update SQL when they have time, so I want to assign them an Incident in Service Now so I can track the progress to make sure it gets done.\r\n                <div>\r\n                    <img");

// 1717 is 1711 plus the six characters of the src prefix. Href rewrites the '~/' path relative to
// the application root.
WriteAttribute("src", Tuple.Create(" src=\"", 1711), Tuple.Create("\"", 1744)
            
            #line 31 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 1717), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image012.png")
            
            #line default
            #line hidden
, 1717), false)
);

// The first characters close the img tag left open above, then the list item for step two begins.
WriteLiteral(" />\r\n                </div>\r\n                    <br />\r\n\r\n                    <br />\r\n</li>\r\n            <li>\r\n                In the Tasks Pane, under Alert Tasks.  I select Send This Alert to ServiceNow\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1977), Tuple.Create("\"", 2010)
            
            #line 37 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 1983), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image013.png")
            
            #line default
            #line hidden
, 1983), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <ul>\r\n                    <li>\r\n                        <div");

// The inline colour style is written as its own literal between the tag name and the '>' that
// follows, so both notes in this nested list look alike.
WriteLiteral(" style=\"color:coral\"");

WriteLiteral(">Note: If you don’t see the Task Pane.  Go to View and select Tasks</div>\r\n                " +
"        <div><img");

// Screenshot for the first note, resolved the same way as the other images, with the value
// starting six characters after position 2250.
WriteAttribute("src", Tuple.Create(" src=\"", 2250), Tuple.Create("\"", 2283)
            
            #line 40 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 2256), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image004.png")
            
            #line default
            #line hidden
, 2256), false)
);

WriteLiteral(" /></div>\r\n                        <br />\r\n                        <br />\r\n                    </li>\r\n              " +
"      <li>\r\n                        <div");

WriteLiteral(" style=\"color:coral\"");

// Verbatim string: its embedded line breaks and indentation are written into the HTML unchanged,
// and backslashes in the note text need no doubling.
WriteLiteral(@">
                            Note: If you don’t see the Alert Tasks.  Make sure you have the SCOM To ServiceNow Connector Management Pack Installed.  If you need to install it you can find it at C:\Program Files\SCOM To ServiceNow Connector\Management Pack\SCOM.ToServiceNowConnector.xml on the server.
                        </div>
                        <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2831), Tuple.Create("\"", 2864)
            
            #line 45 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 2837), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image005.png")
            
            #line default
            #line hidden
, 2837), false)
);

// Closes the nested list and the second step before the third step's text.
WriteLiteral(" /></div>\r\n                        <br />\r\n                        <br />\r\n                    " +
"</li>\r\n                </ul>\r\n                <br />\r\n            </li>\r\n          " +
"  <li>\r\n                Next, I select the ServiceNow Field(s) I want to set on the ServiceNow" +
" Incident.  In my case I want the Assignment Group to be set to “SQL Database Team”. " +
" I also click + Add Field to add the Urgency Field.  I set it to 2 as that will set it to medium ur" +
"gency and click Create.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3371), Tuple.Create("\"", 3404)
            
            #line 53 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 3377), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image014.png")
            
            #line default
            #line hidden
, 3377), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n         " +
"   <li>\r\n                I open up ServiceNow and I can see that I have an incident with Assignm" +
"ent Group Set to “SQL Database Team” and Urgency set to “2 – Medium”\r\n        " +
"        <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3683), Tuple.Create("\"", 3716)
            
            #line 57 "..\..\Views\Help\Individual.cshtml"
, Tuple.Create(Tuple.Create("", 3689), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image015.png")
            
            #line default
            #line hidden
, 3689), false)
);

// Ends the ordered list and opens the contact paragraph, whose anchor attributes are written as
// fixed literals below.
WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n       " +
" </ol>\r\n\r\n        <br />\r\n        <br />\r\n        <p>For additional assistance please contact" +
" <a");

WriteLiteral(" class=\"Orangecl\"");

WriteLiteral(" href=\"mailto:support@connector.example\"");

// Closes the contact anchor, the paragraph and both divs.
WriteLiteral(">support@connector.example</a></p>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
namespace __ASP
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Text.RegularExpressions;
    
    /// <summary>
    /// Holds one parameterless static creator per help page type. Each allocates a new instance and
    /// returns it as object, with no caching or shared state.
    /// </summary>
    internal class FastObjectFactory_app_web_thr1hd0z
    {
        /// <summary>
        /// The private constructor prevents instances, so the type is used only through its static
        /// methods.
        /// </summary>
        private FastObjectFactory_app_web_thr1hd0z()
        {
        }
        /// <summary>
        /// Returns a new instance of the page class defined above.
        /// </summary>
        private static object Create_ASP__Page_Views_Help_Individual_cshtml()
        {
            return new ASP._Page_Views_Help_Individual_cshtml();
        }
        /// <summary>
        /// Builds the manage help page; construction runs its empty constructor and nothing else.
        /// </summary>
        private static object Create_ASP__Page_Views_Help_Manage_cshtml()
        {
            return new ASP._Page_Views_Help_Manage_cshtml();
        }
        private static object Create_ASP__Page_Views_Help_AdvancedAlert_cshtml()
        {
            return new ASP._Page_Views_Help_AdvancedAlert_cshtml();
        }
        /// <summary>
        /// Builds the field-value page, whose Execute reads snFields when it renders, not here at
        /// construction.
        /// </summary>
        private static object Create_ASP__Page_Views_Help_ServiceNow_cshtml()
        {
            return new ASP._Page_Views_Help_ServiceNow_cshtml();
        }
        private static object Create_ASP__Page_Views_Help_Group_cshtml()
        {
            return new ASP._Page_Views_Help_Group_cshtml();
        }
        private static object Create_ASP__Page_Views_Help_Index_cshtml()
        {
            return new ASP._Page_Views_Help_Index_cshtml();
        }
    }
}
