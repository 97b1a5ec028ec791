/*
 * Renders the introductory help page as HTML. Execute writes the six-link navigation list, with
 * each href produced by Url.Action on the Help controller. It follows with one long literal
 * holding the heading, a two-item list of installable parts and a three-item list of usage
 * scenarios. Apart from the six hrefs, nothing on the page depends on the request.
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
    using System.Configuration;
    using System.Text.RegularExpressions;
    using E = ASP.Helpers.Extensions;

    /// <summary>
    /// Page type with an object model that is never consulted; all content comes from string
    /// literals in Execute.
    /// </summary>
    public class _Page_Views_Help_Index_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_Index_cshtml() {
        }

        /// <summary>
        /// Gives typed access to the application object. The explicit cast throws if the
        /// application is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Runs once per render, writing fragments in sequence. Reordering any pair would leave
        /// tags unclosed or attributes outside their element.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li ><a");

// WriteAttribute writes the prefix, the HTML-encoded Url.Action result and the closing quote.
// Positions 120, 127 and 155 mark where each part sits, with the value beginning seven characters
// after the prefix.
WriteAttribute("href", Tuple.Create(" href=\"", 120), Tuple.Create("\"", 155)
            
            #line 15 "..\..\Views\Help\Index.cshtml"
, Tuple.Create(Tuple.Create("", 127), Tuple.Create<System.Object, System.Int32>(Url.Action("Index","Help")
            
            #line default
            #line hidden
, 127), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

// The sr-only span attached to this first link holds text for screen readers. The link itself
// points to this same page.
WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 261), Tuple.Create("\"", 301)
            
            #line 16 "..\..\Views\Help\Index.cshtml"
, Tuple.Create(Tuple.Create("", 268), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual","Help")
            
            #line default
            #line hidden
, 268), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

// Links are independent: removing one literal-and-WriteAttribute pair removes exactly one list
// item, as long as the '<li><a' opener in the preceding literal goes with it.
WriteAttribute("href", Tuple.Create(" href=\"", 373), Tuple.Create("\"", 408)
            
            #line 17 "..\..\Views\Help\Index.cshtml"
, Tuple.Create(Tuple.Create("", 380), Tuple.Create<System.Object, System.Int32>(Url.Action("Group","Help")
            
            #line default
            #line hidden
, 380), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n       " +
"     <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 498), Tuple.Create("\"", 541)
            
            #line 18 "..\..\Views\Help\Index.cshtml"
, Tuple.Create(Tuple.Create("", 505), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert","Help")
            
            #line default
            #line hidden
, 505), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 624), Tuple.Create("\"", 660)
            
            #line 19 "..\..\Views\Help\Index.cshtml"
, Tuple.Create(Tuple.Create("", 631), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage","Help")
            
            #line default
            #line hidden
, 631), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 697), Tuple.Create("\"", 737)
            
            #line 20 "..\..\Views\Help\Index.cshtml"
, Tuple.Create(Tuple.Create("", 704), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow","Help")
            
            #line default
            #line hidden
, 704), false)
);

// The whole body is one concatenated constant. The + joins are resolved at compile time, so
// splitting the text this way costs nothing per request.
WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r" +
"\n    <div>\r\n        <h2 class=\"box2\">What is SCOM To ServiceNow Connector?<" +
"/h2>\r\n        <p><strong>SCOM to ServiceNow </strong>Connector allows SCOM " +
"Operators to send SCOM Alerts to ServiceNow where they can be acted upon by st" +
"aff tasked with resolving system issues. The connector consists of the followi" +
"ng parts:</p>\r\n\r\n        <br />\r\n        <ul>\r\n            <li>SCOM.To" +
"ServiceNow.Connector.msi:  Installer for   the backend WCF web services as " +
"well as a SCOM Configuration Management Pack to configure what SCOM alerts a" +
"re sent to ServiceNow.  The web services are deployed as an IIS Application.<" +
"/li>\r\n            <li>SCOM.To.ServiceNow.Console.msi: Installer for the UI w" +
"hich provides the end user the ability to configure what SCOM alert information" +
" is sent to ServiceNow.  The UI also uses a WCF Service to communicate with Serv" +
"iceNow.</li>\r\n        </ul>\r\n        <br />\r\n        <p>There are three ways" +
" this product can be used.</p>\r\n        <br />\r\n        <ul>\r\n            <li>" +
"Send New Alerts in SCOM to ServiceNow so SCOM operators can track what alerts " +
"are open as ServiceNow Incidents and see their resolution.</li>\r\n            <li" +
">Currently when a Server monitored by SCOM needs Software installed on it, Ser" +
"viceNow will set an Incident to go do so.  You can now have an Incident create" +
"d and ServiceNow will determine if it needs new software installed.</li>\r\n     " +
"       <li>If you want to manually assign an Alert to ServiceNow so action can " +
"be taken on it.</li>\r\n        </ul>\r\n    </div>\r\n\r\n</div>\r\n");

        }
    }
}
