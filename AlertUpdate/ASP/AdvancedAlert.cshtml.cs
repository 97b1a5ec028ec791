/*
 * Renders a static help page as HTML. The page has a navigation list of help links, then a
 * numbered walkthrough in which three alert-routing workflows are set up for the same disk-space
 * monitor, each screenshot placed after its step. Execute writes the markup in one forward pass,
 * so output order is exactly call order. Most calls emit fixed text through WriteLiteral. The href
 * and src values are built at request time by Url.Action and Href and then passed through
 * WriteAttribute, which HTML-encodes them. The page reads no model, query or form data, so every
 * request gets the same markup apart from the resolved URLs.
 */
namespace ASP {
    using System;
    using System.Linq;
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
    
    #line 1 "..\..\Views\Help\AdvancedAlert.cshtml"
    
    #line default
    #line hidden
    
    
    
    /// <summary>
    /// The page is typed on object, but Execute never reads Model, so any model passed by the
    /// controller, including null, has no effect on the output.
    /// </summary>
    public class _Page_Views_Help_AdvancedAlert_cshtml : System.Web.Mvc.WebViewPage<object> {
        /// <summary>
        /// Nothing is set up here: the context that Url, Href and the writers rely on is supplied
        /// by the MVC runtime before Execute runs.
        /// </summary>
        public _Page_Views_Help_AdvancedAlert_cshtml() {
        }
        /// <summary>
        /// Casts the running HttpApplication to the site's global_asax type; a cast of an instance
        /// of any other type would throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the whole page body in order; moving a write call moves that fragment in the
        /// HTML, and dropping one can leave a tag unclosed.
        /// </summary>
        public override void Execute() {

WriteLiteral("\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"container\"");

// Tags are split across several literal writes, such as "<div", then the class attribute, then
// ">"; since all writes go to the same output, the browser receives one continuous tag.
WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li><a");

// Writes href="..." with the link built by Url.Action for the Index action of the Help controller.
// The numbers are character positions in the view source: the prefix ` href="` starts at 119, and
// the value starts 7 characters later at 126. The expression spans 28 characters, so the closing
// quote sits at 154. The final false marks the value as non-literal, so it is HTML-encoded when
// written.
WriteAttribute("href", Tuple.Create(" href=\"", 119), Tuple.Create("\"", 154)
            
            #line 27 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 126), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Help")
            
            #line default
            #line hidden
, 126), false)
);

// The "sr-only" class is the Bootstrap helper that hides "(current)" on screen but keeps it for
// screen readers; here it is always attached to the first link, whichever help page is shown.
WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

// Same attribute pattern with other positions: the prefix starts at 260 and the value at 267,
// again 7 characters in. If the route for an action cannot be resolved, Url.Action yields no URL
// and the href is written empty.
WriteAttribute("href", Tuple.Create(" href=\"", 260), Tuple.Create("\"", 300)
            
            #line 28 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 267), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual", "Help")
            
            #line default
            #line hidden
, 267), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 372), Tuple.Create("\"", 407)
            
            #line 29 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 379), Tuple.Create<System.Object, System.Int32>(Url.Action("Group", "Help")
            
            #line default
            #line hidden
, 379), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n            <li><a");

// This link points to the AdvancedAlert action, the page being rendered, so the navigation list
// also links to itself.
WriteAttribute("href", Tuple.Create(" href=\"", 497), Tuple.Create("\"", 540)
            
            #line 30 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 504), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert", "Help")
            
            #line default
            #line hidden
, 504), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 623), Tuple.Create("\"", 659)
            
            #line 31 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 630), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage", "Help")
            
            #line default
            #line hidden
, 630), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 696), Tuple.Create("\"", 736)
            
            #line 32 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 703), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow", "Help")
            
            #line default
            #line hidden
, 703), false)
);

// The pieces joined by + are all string literals, so C# folds them into one constant; the long
// text costs a single write at run time. It ends with an open "<div><img" that the next
// WriteAttribute and the following " /></div>" complete.
WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n    " +
"<div>\r\n        <h2>Advanced Alert flow of New SCOM Alerts to ServiceNow</h2>\r" +
"\n        <br />\r\n        <p>\r\n            In this scenario:\r\n            <ol" +
">\r\n                <li>\r\n                    The SQL team wants Logical Disk Fr" +
"ee Space alerts from the Production Database Servers Group\r\n                <" +
"/li>\r\n                <li>\r\n                    The App team wants Logical Disk" +
" Free Space alerts from the Application Servers Group.\r\n                </li>\r" +
"\n                <li>\r\n                    All other Logical Disk Free Space aler" +
"ts need to go to my Windows Infrastructure Team.\r\n                </li>\r\n\r\n   " +
"         </ol>\r\n        </p>\r\n\r\n        <p>Steps:</p>\r\n\r\n        <ol>\r\n     " +
"       <li>\r\n                I open up the SCOM To ServiceNow Connector Website " +
"and I click on the Advanced Tab.\r\n                <div><img");

// Href turns the app-relative "~/Content/Help/..." path into a path rooted at the site, so the
// image still loads when the application runs under a virtual directory. The value starts at 1663,
// which is 1657 plus the 6 characters of ` src="`, and its 27 characters end at the closing quote
// at 1690.
WriteAttribute("src", Tuple.Create(" src=\"", 1657), Tuple.Create("\"", 1690)
            
            #line 72 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 1663), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image025.png")
            
            #line default
            #line hidden
, 1663), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n\r\n                <br />\r\n         " +
"   </li>\r\n            <li>\r\n                I search for “Logical Disk Free Spac" +
"e in the Search All box and I select Logical Disk Free Space Monitor\r\n       " +
"         <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1936), Tuple.Create("\"", 1969)
            
            #line 77 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 1942), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image026.png")
            
            #line default
            #line hidden
, 1942), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n\r\n                <br />\r\n         " +
"   </li>\r\n            <li>\r\n                I select New\r\n                <div><im" +
"g");

WriteAttribute("src", Tuple.Create(" src=\"", 2123), Tuple.Create("\"", 2156)
            
            #line 82 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 2129), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image027.png")
            
            #line default
            #line hidden
, 2129), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                I create the first workflow and set As" +
"signment Group to the Database Team, for Group I select the SCOM group called " +
"“Production Database Servers” and click Create.\r\n                <div><im" +
"g");

WriteAttribute("src", Tuple.Create(" src=\"", 2459), Tuple.Create("\"", 2492)
            
            #line 87 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 2465), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image028.png")
            
            #line default
            #line hidden
, 2465), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                Next with the Logical Disk Free Space" +
" Monitor still selected, I click New.  For the Assignment Group I type in Appl" +
"ication Team and for the SCOM Group I select Application Servers Group.\r\n   " +
"             <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2818), Tuple.Create("\"", 2851)
            
            #line 92 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 2824), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image029.png")
            
            #line default
            #line hidden
, 2824), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                Lastly for all the rest of the servers" +
" that are not in the Production Database Servers Group or in the Application" +
" Servers Group I set the Assignment group to Windows Infrastructure Team and f" +
"or Group I leave it unchanged and click Create\r\n                <div><img");

// This step's screenshot shows the catch-all workflow with no group set, which the next step
// explains must come last.
WriteAttribute("src", Tuple.Create(" src=\"", 3229), Tuple.Create("\"", 3262)
            
            #line 98 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 3235), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image030.png")
            
            #line default
            #line hidden
, 3235), false)
);

// The text describes first-match ordering: alerts are checked against workflows in list order, and
// a blank-group catch-all placed first would capture every alert before the group-specific
// workflows are reached.
WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                Now I have all my workflows in place.  " +
"The SCOM to ServiceNow connector will evaluate alerts in this order.  If you h" +
"ave a blank group catchall workflow, you want it to be last.  If it’s first, t" +
"he rest of the workflows won’t run.\r\n                <br />\r\n                <" +
"br />\r\n                <ul>\r\n                    <li>\r\n                        If" +
" a Logical Disk Free Space Alert comes in and is part of the SCOM Group called" +
" Production Database Servers Group it will be sent to ServiceNow and Assignme" +
"nt Group will be set to Database Team.\r\n                        <br />\r\n   " +
"                     <br />\r\n                    </li>\r\n                    <l" +
"i>\r\n                        If a Logical Disk Free Space Alert comes in and is " +
"part of the SCOM Group called Application Servers Group it will be sent to Ser" +
"viceNow and Assignment Group will be set to Application Team.\r\n               " +
"         <br />\r\n                        <br />\r\n                    </li>\r\n " +
"                   <li>\r\n                        If a Logical Disk Free Space Al" +
"ert comes in and is not part of the Production Database Servers Group or part " +
"of the Application Servers Group it will be sent to ServiceNow and Assignment " +
"Group will be set to Windows Infrastructure Team.\r\n                        <b" +
"r />\r\n                        <br />\r\n                    </li>\r\n\r\n         " +
"       </ul>\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 4777), Tuple.Create("\"", 4810)
            
            #line 113 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 4783), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image031.png")
            
            #line default
            #line hidden
, 4783), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                I want to test this so I right click " +
"on three different Logical Disk Free Space alerts. For each one I Select Open" +
", Health\r\n                <div><img");

// Image file names are not in step order; each src is an independent path, so changing one image
// affects no other step.
WriteAttribute("src", Tuple.Create(" src=\"", 5072), Tuple.Create("\"", 5105)
            
            #line 118 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 5078), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image007.png")
            
            #line default
            #line hidden
, 5078), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                In Health Explorer I select Reset H" +
"ealth and Click Yes.  I click Close when it is done.\r\n                <div><i" +
"mg");

WriteAttribute("src", Tuple.Create(" src=\"", 5332), Tuple.Create("\"", 5365)
            
            #line 123 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 5338), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image008.png")
            
            #line default
            #line hidden
, 5338), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                When each of the alerts come back in" +
".  I can see they all have a resolution state of ServiceNow.  As you can see t" +
"he owner of each alert is different.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 5655), Tuple.Create("\"", 5688)
            
            #line 128 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 5661), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image032.png")
            
            #line default
            #line hidden
, 5661), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n            <li>\r\n                Next, I open up ServiceNow and I can" +
" see just the one incident was created for each of the alerts.  The DB alert w" +
"as sent to the DB Team Assignment Group.  The AP alert was sent to the Applica" +
"tion Team Assignment group.  The other alert that was not in a group was sent " +
"to the Windows Infrastructure Team Assignment group.\r\n                <div><" +
"img");

// Last screenshot of the walkthrough, showing one incident per test alert with a different
// assignment group for each.
WriteAttribute("src", Tuple.Create(" src=\"", 6150), Tuple.Create("\"", 6183)
            
            #line 133 "..\..\Views\Help\AdvancedAlert.cshtml"
, Tuple.Create(Tuple.Create("", 6156), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image033.png")
            
            #line default
            #line hidden
, 6156), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n           " +
" </li>\r\n\r\n        </ol>\r\n\r\n        <br />\r\n        <br />\r\n        <p>For ad" +
"ditional assistance please contact <a");

WriteLiteral(" class=\"Orangecl\"");

// The mailto link is written as a raw literal, so its text is sent to the browser unencoded and
// unchanged.
WriteLiteral(" href=\"mailto:support@helpdesk-mail.example\"");

// Closes the inner and outer container divs opened at the top; the trailing line breaks only add
// whitespace to the response.
WriteLiteral(">support@helpdesk-mail.example</a></p>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n\r\n\r" +
"\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
