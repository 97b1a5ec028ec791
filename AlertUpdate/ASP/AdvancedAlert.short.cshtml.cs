/*
 * Renders a fixed help page as HTML, describing how to forward only one kind of monitor-failure
 * alert. Execute writes everything in a single pass: a six-item navigation list whose hrefs come
 * from Url.Action on the Help controller, then a heading, an icon image, explanatory text, and a
 * two-step ordered list with one screenshot. The literal fragments and the WriteAttribute calls
 * must stay in their present order, because each fragment opens or closes a tag that its neighbour
 * completes. No model value is read.
 */
namespace ASP {
    using System;
    using System.Data.Entity;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Text.RegularExpressions;
    using E = ASP.Helpers.Extensions;

    public class _Page_Views_Help_AdvancedAlert_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_AdvancedAlert_cshtml() {
        }

        /// <summary>
        /// Casts the request's application object to global_asax. The cast throws
        /// InvalidCastException if the running application is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute() {

// Markup is split into short literals so that attribute values computed at run time can be written
// between a tag name and its closing bracket.
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li ><a");

// Each number is a character position paired with its text. The value starts at 127, which is 120
// plus the seven characters of the href prefix, and the closing quote sits at 155. The false flag
// marks the value as non-literal, so it is HTML-encoded. If Url.Action finds no matching route and
// returns null, the href attribute is left out altogether.
WriteAttribute("href", Tuple.Create(" href=\"", 120), Tuple.Create("\"", 155)
            
            #line 15 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 127), Tuple.Create<System.Object, System.Int32>(Url.Action("Index","Help")
            
            #line default
            #line hidden
, 127), false)
);

// Finishes the first anchor's start tag. Its '(current)' span carries the sr-only class.
WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 261), Tuple.Create("\"", 301)
            
            #line 16 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 268), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual","Help")
            
            #line default
            #line hidden
, 268), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 373), Tuple.Create("\"", 408)
            
            #line 17 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 380), Tuple.Create<System.Object, System.Int32>(Url.Action("Group","Help")
            
            #line default
            #line hidden
, 380), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n       " +
"     <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 498), Tuple.Create("\"", 541)
            
            #line 18 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 505), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert","Help")
            
            #line default
            #line hidden
, 505), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 624), Tuple.Create("\"", 660)
            
            #line 19 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 631), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage","Help")
            
            #line default
            #line hidden
, 631), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 697), Tuple.Create("\"", 737)
            
            #line 20 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 704), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow","Help")
            
            #line default
            #line hidden
, 704), false)
);

WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n" +
"    <div>\r\n        <h2>Advanced Workflow – Flow of New SCOM Alerts to Serv" +
"iceNow</h2>\r\n        <br />\r\n        <h2>Actions Monitor Failure</h2>\r\n" +
"        <br />\r\n        <p><img");

// Href resolves the '~/' path against the application's virtual root, so the image still loads
// when the site is hosted under a subfolder. The value position 1070 is 1064 plus the six
// characters of the src prefix.
WriteAttribute("src", Tuple.Create(" src=\"", 1064), Tuple.Create("\"", 1098)
            
            #line 33 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 1070), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image039.png")
            
            #line default
            #line hidden
, 1070), false)
);

WriteLiteral(" style=\"width:50px; height:50px; Text-align:left\" /> This is an example for flo" +
"wing SCOM New Alerts to ServiceNow. In this example I don’t flow all SCOM New " +
"Alerts to ServiceNow.  I only flow SCOM Actions Monitor failure alerts.  This " +
"may be so other Alert Remediation processes can assign these alerts to ServiceNo" +
"w or automatically create a ServiceNow Incident.</p>\r\n        <br />\r\n        " +
"<p>Steps:</p>\r\n\r\n        <ol>\r\n            <li>\r\n                Click on th" +
"e Monitors tab in SCOM Management Pack Authoring\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1571), Tuple.Create("\"", 1604)
            
            #line 39 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 1577), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image040.png")
            
            #line default
            #line hidden
, 1577), false)
);

// Closes the ordered list and both divs opened at the top of the page. The trailing line breaks
// are sent as part of the response.
WriteLiteral(" /></div>\r\n                <br />\r\n            </li>\r\n            <li>\r\n      " +
"          On the right you see the Monitor Name.  In this example we have Activ" +
"ity Monitor      \r\n            </li>\r\n        </ol>\r\n\r\n    </div>\r\n\r\n</div>\r" +
"\n\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
