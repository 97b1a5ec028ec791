/*
 * Renders a fixed help page that walks through forwarding alerts only for machines in one chosen
 * group. Execute emits the same six-link navigation list as the other help pages, then a five-step
 * ordered list in which each step's text is followed by one screenshot, and ends with a contact
 * link. Every image src and navigation href passes through WriteAttribute so that its value is
 * resolved at request time, while all surrounding markup is written verbatim. The fragments depend
 * on order: an img start tag opened at the end of one literal is closed by the ' />' at the start
 * of the next.
 */
namespace ASP {
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Text.RegularExpressions;
    using E = ASP.Helpers.Extensions;

    /// <summary>
    /// Takes object as its model type and never reads the model, so any controller result for this
    /// view renders the same content.
    /// </summary>
    public class _Page_Views_Help_Group_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_Group_cshtml() {
        }

        /// <summary>
        /// Same cast as on the sibling pages. It fails with InvalidCastException when the current
        /// application object is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the page top to bottom with no branches or loops, so the output is identical on
        /// every request apart from the resolved URLs.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li ><a");

// The positions describe where each piece lies: the prefix at 120, the value at 127 after the
// seven-character href prefix, and the suffix at 155. Url.Action builds the URL from the route
// table. When no route matches, it returns null, and WriteAttribute then leaves the href out
// instead of writing an empty one.
WriteAttribute("href", Tuple.Create(" href=\"", 120), Tuple.Create("\"", 155)
            
            #line 15 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 127), Tuple.Create<System.Object, System.Int32>(Url.Action("Index","Help")
            
            #line default
            #line hidden
, 127), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 261), Tuple.Create("\"", 301)
            
            #line 16 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 268), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual","Help")
            
            #line default
            #line hidden
, 268), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 373), Tuple.Create("\"", 408)
            
            #line 17 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 380), Tuple.Create<System.Object, System.Int32>(Url.Action("Group","Help")
            
            #line default
            #line hidden
, 380), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n       " +
"     <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 498), Tuple.Create("\"", 541)
            
            #line 18 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 505), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert","Help")
            
            #line default
            #line hidden
, 505), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 624), Tuple.Create("\"", 660)
            
            #line 19 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 631), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage","Help")
            
            #line default
            #line hidden
, 631), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 697), Tuple.Create("\"", 737)
            
            #line 20 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 704), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow","Help")
            
            #line default
            #line hidden
, 704), false)
);

// Because WriteLiteral does not encode, the curly quotes and other text in the step descriptions
// reach the browser exactly as written here.
WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r" +
"\n    <div>\r\n        <h2>Sending New SCOM Alerts to ServiceNow based on" +
" a SCOM Group</h2>\r\n        <br />\r\n        <p>Using SCOM we can send every" +
" SCOM Alert to ServiceNow.  In this example, I do not want to send every Ale" +
"rt to ServiceNow because the Database Team already is getting alerts about the" +
"ir processes.  For the purposes of this example I do not want to send any Oper" +
"ating System specific servers, only applications.</p>\r\n\r\n        <p>Steps:</" +
"p>\r\n\r\n        <ol>\r\n            <li>\r\n                Create a new Gr" +
"oup. In this case I created it based on a Computer Name, but you could also " +
"do it based on explicit computers in a group.\r\n                <div><img");

// Href maps the app-relative path to one under the site's virtual root. 1572 is 1566 plus the
// six-character src prefix, and the closing quote follows at 1599.
WriteAttribute("src", Tuple.Create(" src=\"", 1566), Tuple.Create("\"", 1599)
            
            #line 37 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 1572), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image020.png")
            
            #line default
            #line hidden
, 1572), false)
);

// A nested unordered list inside the second step carries its three sub-points. Its closing tags
// must balance the ones opened in this same literal.
WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </" +
"li>\r\n            <li>\r\n                Then, enter the details for the New Repl" +
"acement Workflow.\r\n                <br />\r\n                <ul>\r\n              " +
"      <li>\r\n                        <div> Provide the name of the tool, in this" +
" case “Database”</div>\r\n                        <br />\r\n                    </" +
"li>                    \r\n                    <li>\r\n                        <d" +
"iv> Select the SCOM Group that you just created.  In this case “Production Datab" +
"ase”</div>\r\n                        <br />\r\n                    </li>\r\n       " +
"     <li>\r\n                        <div> Select the ServiceNow field(s) you " +
"wish to update on the ServiceNow Incident.  In this case I select Assignment Gr" +
"oup and select “SQL Database Team” and click OK. </div>\r\n                        " +
"<br />\r\n                    </li>\r\n                </ul>\r\n                <d" +
"iv><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2431), Tuple.Create("\"", 2464)
            
            #line 59 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 2437), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image021.png")
            
            #line default
            #line hidden
, 2437), false)
);

// Starts with ' />' to close the img opened by the previous literal, before moving on to the next
// step.
WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r" +
"\n            <li>\r\n                Once back in the Set Service Now Fields Wind" +
"ow, click the + Add Field button to add another Field.  In my case I want to s" +
"et Urgency.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2794), Tuple.Create("\"", 2827)
            
            #line 64 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 2800), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image022.png")
            
            #line default
            #line hidden
, 2800), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r" +
"\n            <li>\r\n                To track which group the alert came from, you" +
" can set an Company field on the incident and that would be visible in the Serv" +
"iceNow incident.  I clicked + Add Field again to add Company as a field we shou" +
"ld modify.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3248), Tuple.Create("\"", 3281)
            
            #line 69 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 3254), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image023.png")
            
            #line default
            #line hidden
, 3254), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r" +
"\n            <li>\r\n                I set Urgency to have 2 – Medium and created " +
"the replacement.  I didn’t modify the Convert Value setting, so the field that" +
" got replaced was Impact\r\n                <div><img");

// Last screenshot of the ordered list. Its img is closed by the literal that follows, which also
// ends the list.
WriteAttribute("src", Tuple.Create(" src=\"", 3675), Tuple.Create("\"", 3708)
            
            #line 75 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 3681), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image024.png")
            
            #line default
            #line hidden
, 3681), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r" +
"\n        </ol>\r\n\r\n        <br />\r\n        <br />\r\n        <p>For additional ass" +
"istance please contact <a");

// The contact anchor gets a fixed class and href written as plain literals, so neither is encoded
// or dropped the way WriteAttribute values can be.
WriteLiteral(" class=\"Orangecl\"");

WriteLiteral(" href=\"mailto:support@connector.example\"");

// Closes the anchor, the paragraph and both container divs, leaving the markup balanced.
WriteLiteral(">support@connector.example</a></p>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
