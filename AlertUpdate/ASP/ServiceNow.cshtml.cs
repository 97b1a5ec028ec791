/*
 * Renders a static help page showing how to find the stored value behind a drop-down field in the
 * incident system, so that the value can be entered in the connector. The page shares its
 * navigation list with the other help pages, then gives four numbered steps, each with a
 * screenshot. Execute writes everything in one forward pass. Fixed markup goes through
 * WriteLiteral, and link and image URLs are resolved per request and written through
 * WriteAttribute, which encodes them. No model or request data changes the content.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    
    #line 1 "..\..\Views\Help\ServiceNow.cshtml"
    
    #line default
    #line hidden
    
    
    
    /// <summary>
    /// Typed on object, but Execute never reads Model, so whatever the controller passes is
    /// ignored.
    /// </summary>
    public class _Page_Views_Help_ServiceNow_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_ServiceNow_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to global_asax; any other application type would
        /// make the cast throw.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Output order equals call order, and each image step depends on the literal before it
        /// ending in an open "&lt;img" tag.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n\r\n\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li><a");

// The value starts at 132, which is 125 plus the 7 characters of ` href="`; the 28-character
// Url.Action expression ends where the closing quote sits at 160. The link is built from the route
// table, so changing Help routes changes this href without editing the page.
WriteAttribute("href", Tuple.Create(" href=\"", 125), Tuple.Create("\"", 160)
            
            #line 27 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 132), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Help")
            
            #line default
            #line hidden
, 132), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 266), Tuple.Create("\"", 306)
            
            #line 28 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 273), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual", "Help")
            
            #line default
            #line hidden
, 273), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 378), Tuple.Create("\"", 413)
            
            #line 29 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 385), Tuple.Create<System.Object, System.Int32>(Url.Action("Group", "Help")
            
            #line default
            #line hidden
, 385), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 503), Tuple.Create("\"", 546)
            
            #line 30 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 510), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert", "Help")
            
            #line default
            #line hidden
, 510), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 629), Tuple.Create("\"", 665)
            
            #line 31 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 636), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage", "Help")
            
            #line default
            #line hidden
, 636), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

// Links to the ServiceNow action, the page being rendered, so it appears in its own navigation
// list.
WriteAttribute("href", Tuple.Create(" href=\"", 702), Tuple.Create("\"", 742)
            
            #line 32 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 709), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow", "Help")
            
            #line default
            #line hidden
, 709), false)
);

// The intro warns that a value the incident system does not recognise is likely to show up blank.
// The step text then explains that the stored value, not the display label, is what must be
// entered.
WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n    " +
"<div>\r\n        <h2>ServiceNow field values</h2>\r\n        <br />\r\n        <p" +
">Here is how you can find the possible values for ServiceNow fields.  It is n" +
"ot always obvious what the value(s) can or should be.  If you input a value th" +
"at doesn’t exist in ServiceNow, it will likely show up blank in the incident.<" +
"/p>\r\n\r\n        <p>Steps:</p>\r\n\r\n        <ol>\r\n            <li>\r\n               " +
" Open up any incident in ServiceNow.  Identify the field you want to use.  In" +
" this case I will use Impact.\r\n                <br />\r\n                <br " +
"/>\r\n            </li>\r\n            <li>\r\n                I set Impact to Medium" +
" and then update the incident.\r\n                <div><img");

// Href resolves the app-relative image path against the application root; 1498 plus 6 gives the
// value start of 1504, and the 27-character path ends at 1531.
WriteAttribute("src", Tuple.Create(" src=\"", 1498), Tuple.Create("\"", 1531)
            
            #line 50 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 1504), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image039.png")
            
            #line default
            #line hidden
, 1504), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                Now to get the value for Impact or any" +
" field I click on the three lines icon (hamburger menu) next to the incident " +
"number.  Select Show XML\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1810), Tuple.Create("\"", 1843)
            
            #line 55 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 1816), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image041.png")
            
            #line default
            #line hidden
, 1816), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                I can see that Impact Value is 2.\r\n " +
"               <div><img");

// The screenshot for the step that reads the stored numeric value, 2 for Medium, from the record's
// XML view.
WriteAttribute("src", Tuple.Create(" src=\"", 2016), Tuple.Create("\"", 2049)
            
            #line 60 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 2022), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image042.png")
            
            #line default
            #line hidden
, 2022), false)
);

// The step text ties the example together: entering 2 in the connector makes the incident show "2
// – Medium".
WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                Now when I add the Impact field in th" +
"e SCOM To ServiceNow Connector.   I use 2 as the value so that the impact wil" +
"l show up as “2 – Medium” when a incident is created in ServiceNow.\r\n         " +
"       <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2370), Tuple.Create("\"", 2403)
            
            #line 65 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 2376), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image043.png")
            
            #line default
            #line hidden
, 2376), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n        </ol>\r\n\r\n        <br />\r\n        <br />\r\n        <p>For ad" +
"ditional assistance please contact <a");

WriteLiteral(" class=\"Orangecl\"");

// Emitted raw as a literal, so the mailto link is not encoded.
WriteLiteral(" href=\"mailto:support@helpdesk-mail.example\"");

// Closes both container divs opened at the top of Execute.
WriteLiteral(">support@helpdesk-mail.example</a></p>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
