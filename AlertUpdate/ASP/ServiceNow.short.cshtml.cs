/*
 * Renders a help table that lists field display names beside their API names. Execute writes the
 * six-link navigation list, opens a bordered table with a coloured header row, and then adds one
 * row per entry in snFields, in index order. This is the only help page whose body depends on
 * data. snFields must offer Count and an indexer returning items with Text and Name.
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

    public partial class _Page_Views_Help_ServiceNow_cshtml : System.Web.Mvc.WebViewPage<object> {
        public _Page_Views_Help_ServiceNow_cshtml() {
        }

        /// <summary>
        /// Casts the application object to global_asax; any other application type makes the cast
        /// throw.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Unlike the other help pages, this body contains a loop, so the output length grows with
        /// the number of fields.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n\r\n\r\n\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li><a");

// Prefix at 125, value at 132 after the seven-character href prefix, suffix at 160. A null URL
// leaves the attribute out.
WriteAttribute("href", Tuple.Create(" href=\"", 125), Tuple.Create("\"", 160)
            
            #line 16 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 132), Tuple.Create<System.Object, System.Int32>(Url.Action("Index","Help")
            
            #line default
            #line hidden
, 132), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 266), Tuple.Create("\"", 306)
            
            #line 17 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 273), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual","Help")
            
            #line default
            #line hidden
, 273), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 378), Tuple.Create("\"", 413)
            
            #line 18 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 385), Tuple.Create<System.Object, System.Int32>(Url.Action("Group","Help")
            
            #line default
            #line hidden
, 385), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n       " +
"     <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 503), Tuple.Create("\"", 546)
            
            #line 19 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 510), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert","Help")
            
            #line default
            #line hidden
, 510), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 629), Tuple.Create("\"", 665)
            
            #line 20 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 636), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage","Help")
            
            #line default
            #line hidden
, 636), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 702), Tuple.Create("\"", 742)
            
            #line 21 "..\..\Views\Help\ServiceNow.cshtml"
, Tuple.Create(Tuple.Create("", 709), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow","Help")
            
            #line default
            #line hidden
, 709), false)
);

WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r" +
"\n    <div>\r\n        <table");

WriteLiteral(" class=\"table table-bordered\"");

WriteLiteral(">\r\n            <tr");

// The header row's styling is inline, so it does not depend on any stylesheet class.
WriteLiteral(" style=\"background-color: #003986;color: white;text-align: center;font-size: 17px" +
";\"");

WriteLiteral(">\r\n                <td>ServiceNow Field Text Name</td>\r\n                <td>Service" +
"Now API Name</td>\r\n            </tr>\r\n");

            
            #line 39 "..\..\Views\Help\ServiceNow.cshtml"
// Count is read on each pass. An empty list yields a table with only the header row, and a null
// snFields throws NullReferenceException before any row is written.
for (int i = 0; i < snFields.Count; i++)
{

            
            #line default
            #line hidden
WriteLiteral("\r\n            <tr>\r\n                <td><center");

WriteLiteral(" style=\"padding-top: 7px;\"");

WriteLiteral(">");

            
            #line 42 "..\..\Views\Help\ServiceNow.cshtml"
                                                                             // Write HTML-encodes the value, so a field name
                                                                             // containing '<' or '&' shows as text rather than
                                                                             // markup.
                                                                             Write(snFields[i].Text);

            
            #line default
            #line hidden
WriteLiteral("</center></td>\r\n                <td><center");

WriteLiteral(" style=\"padding-top: 7px;\"");

WriteLiteral(">");

            
            #line 43 "..\..\Views\Help\ServiceNow.cshtml"
                                                                             // Second column, encoded the same way. For two
                                                                             // entries, the loop writes two rows, each with Text
                                                                             // on the left and Name on the right.
                                                                             Write(snFields[i].Name);

            
            #line default
            #line hidden
// Closes the row started at the top of this iteration, keeping one tr per list entry.
WriteLiteral("</center></td>\r\n            </tr>\r\n");

            
            #line 46 "..\..\Views\Help\ServiceNow.cshtml"
}

            
            #line default
            #line hidden
// Runs once after the loop to close the table and both divs.
WriteLiteral("        </table>\r\n        <br />\r\n        <br />\r\n\r\n    </div>\r\n</div>\r\n\r\n\r" +
"\n\r\n\r\n\r\n\r\n");

        }
    }
}
