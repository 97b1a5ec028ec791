/*
 * Renders a fixed help page about editing existing alert workflows. Execute writes the six-link
 * navigation list, then a five-step ordered list in which each step's text is followed by a single
 * screenshot, and ends with a contact link. URLs are produced at request time by Url.Action and
 * Href inside WriteAttribute. Everything else is raw text sent in order, with each img start tag
 * finished by the ' />' at the head of the next literal.
 */
namespace ASP {
    using System;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Typed to object and never reads its model, so any controller result for this view shows the
    /// same text.
    /// </summary>
    public class _Page_Views_Help_Manage_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_Manage_cshtml() {
        }

        /// <summary>
        /// Casts the request's application object to global_asax. It throws when the running
        /// application type differs.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Runs straight through with no conditions, so each request gets the same markup except
        /// for the resolved URLs.
        /// </summary>
        public override void Execute() {

// The four leading line breaks are sent to the client as whitespace before the container div.
WriteLiteral("\r\n\r\n\r\n\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li><a");

// Here the prefix starts at 125 and the value at 132, still seven characters apart, which is the
// length of the href prefix. The suffix follows at 160.
WriteAttribute("href", Tuple.Create(" href=\"", 125), Tuple.Create("\"", 160)
            
            #line 16 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 132), Tuple.Create<System.Object, System.Int32>(Url.Action("Index","Help")
            
            #line default
            #line hidden
, 132), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

// Closes the first item. The '(current)' text sits in a span with the sr-only class.
WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 266), Tuple.Create("\"", 306)
            
            #line 17 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 273), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual","Help")
            
            #line default
            #line hidden
, 273), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 378), Tuple.Create("\"", 413)
            
            #line 18 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 385), Tuple.Create<System.Object, System.Int32>(Url.Action("Group","Help")
            
            #line default
            #line hidden
, 385), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 503), Tuple.Create("\"", 546)
            
            #line 19 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 510), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert","Help")
            
            #line default
            #line hidden
, 510), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

// Link to this same page. Url.Action builds its URL from the current route table, and a null
// result would make WriteAttribute drop the href.
WriteAttribute("href", Tuple.Create(" href=\"", 629), Tuple.Create("\"", 665)
            
            #line 20 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 636), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage","Help")
            
            #line default
            #line hidden
, 636), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 702), Tuple.Create("\"", 742)
            
            #line 21 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 709), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow","Help")
            
            #line default
            #line hidden
, 709), false)
);

// Raw literal holding the heading, the intro paragraph and the opening of step one; nothing in it
// is encoded.
WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n" +
"    <div>\r\n        <h2>Manage</h2>\r\n        <br />\r\n        <p>Af" +
"ter you create workflows, you may want to add, modify or delete workflows.</" +
"p>\r\n\r\n        <p>Steps:</p>\r\n\r\n        <ol>\r\n            <li>\r\n    " +
"            Click the Manage Tab\r\n                <div>\r\n                    " +
"<img");

// Href resolves the app-relative image path. 1114 equals 1108 plus six, the length of the src
// prefix.
WriteAttribute("src", Tuple.Create(" src=\"", 1108), Tuple.Create("\"", 1141)
            
            #line 33 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 1114), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image034.png")
            
            #line default
            #line hidden
, 1114), false)
);

// Leads with ' />' to close the img opened just before, then ends step one and starts step two.
WriteLiteral(" />\r\n                </div>\r\n                <br />\r\n\r\n                <br />\r\n" +
"            </li>\r\n            <li>\r\n                I select one of the workflow" +
"s I want to modify.  In this case I want to add an additional ServiceNow Field for my Log" +
"ical Disk Free Space Monitor.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1447), Tuple.Create("\"", 1480)
            
            #line 38 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 1453), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image035.png")
            
            #line default
            #line hidden
, 1453), false)
);

// The curly apostrophe in this text is sent as-is, since WriteLiteral does no encoding.
WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n        " +
"    <li>\r\n                The field I want to add is Service and the value is Microso" +
"ft SQL. This Service value already exists in ServiceNow.  If it didn’t exist, I wou" +
"ld have to add it.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1780), Tuple.Create("\"", 1813)
            
            #line 43 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 1786), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image036.png")
            
            #line default
            #line hidden
, 1786), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n       " +
"     <li>\r\n                I click New.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1965), Tuple.Create("\"", 1998)
            
            #line 49 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 1971), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image037.png")
            
            #line default
            #line hidden
, 1971), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n     " +
"       <li>\r\n                For the Name I select Service.  For Field Value I type in Microsof" +
"t SQL and for SCOM Group I select Production Database Servers as that is the same as" +
" what I already have.\r\n                <div><img");

// Screenshot for the last step. The literal after it closes the img and the ordered list.
WriteAttribute("src", Tuple.Create(" src=\"", 2309), Tuple.Create("\"", 2342)
            
            #line 53 "..\..\Views\Help\Manage.cshtml"
, Tuple.Create(Tuple.Create("", 2315), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image038.png")
            
            #line default
            #line hidden
, 2315), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n      " +
"  </ol>\r\n\r\n        <br />\r\n        <br />\r\n        <p>For additional assistance plea" +
"se contact <a");

// The class and href for the contact anchor are fixed literals rather than WriteAttribute values,
// so they are always written.
WriteLiteral(" class=\"Orangecl\"");

WriteLiteral(" href=\"mailto:support@connector.example\"");

// Closes the anchor, the paragraph and both divs.
WriteLiteral(">support@connector.example</a></p>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
