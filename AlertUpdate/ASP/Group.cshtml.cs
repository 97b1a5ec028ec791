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
    
    #line 1 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\_ViewImports.cshtml"
    using Microsoft.EnterpriseManagement;
    
    #line default
    #line hidden
    
    using System.Web.UI.HtmlControls;
    
    using System.Web.UI.WebControls;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Help/Group.cshtml")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Page_Views_Help_Group_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        public _Page_Views_Help_Group_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        public override void Execute() {
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n\r\n    <div>\r\n        <ul");

WriteLiteral(" style=\"list-style-type: none;padding-left: 0;\"");

WriteLiteral(">\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 119), Tuple.Create("\"", 154)
            
            #line 19 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 126), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Help")
            
            #line default
            #line hidden
, 126), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow<span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">(current)</span></a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 260), Tuple.Create("\"", 300)
            
            #line 20 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 267), Tuple.Create<System.Object, System.Int32>(Url.Action("Individual", "Help")
            
            #line default
            #line hidden
, 267), false)
);

WriteLiteral(">Sending an Individual Alert to ServiceNow</a></li>\r\n            <li class=\"active\"><a");

WriteAttribute("href", Tuple.Create(" href=\"", 372), Tuple.Create("\"", 407)
            
            #line 21 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 379), Tuple.Create<System.Object, System.Int32>(Url.Action("Group", "Help")
            
            #line default
            #line hidden
, 379), false)
);

WriteLiteral(">Sending New SCOM Alerts to ServiceNow based on a SCOM Group</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 511), Tuple.Create("\"", 554)
            
            #line 22 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 518), Tuple.Create<System.Object, System.Int32>(Url.Action("AdvancedAlert", "Help")
            
            #line default
            #line hidden
, 518), false)
);

WriteLiteral(">Advanced Alert flow of New SCOM Alerts to ServiceNow</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 637), Tuple.Create("\"", 673)
            
            #line 23 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 644), Tuple.Create<System.Object, System.Int32>(Url.Action("Manage", "Help")
            
            #line default
            #line hidden
, 644), false)
);

WriteLiteral(">Manage</a></li>\r\n            <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 710), Tuple.Create("\"", 750)
            
            #line 24 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 717), Tuple.Create<System.Object, System.Int32>(Url.Action("ServiceNow", "Help")
            
            #line default
            #line hidden
, 717), false)
);

WriteLiteral(">ServiceNow field values</a></li>\r\n        </ul>\r\n\r\n    </div>\r\n    <br />\r\n    <div>\r\n        <h2>Sending New SCOM Alerts to ServiceNow based on a SCOM Group</h2>\r\n        <br />\r\n        <p>In this scenario my SQL team wants Logical Disk Free Space alerts to create Incidents in ServiceNow.  But they only want alerts from their Production SQL Servers.</p>\r\n\r\n        <p>Steps:</p>\r\n\r\n        <ol>\r\n            <li>\r\n                I create a group in SCOM containing my production SQL computers called “Production Database Servers” and I add the windows computers that contain my production SQL servers to it.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1391), Tuple.Create("\"", 1424)
            
            #line 36 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 1397), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image016.png")
            
            #line default
            #line hidden
, 1397), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n\r\n                <br />\r\n            </li>\r\n            <li>\r\n                Then I Select an Alert in the SCOM Console. In this case I select Logical Disk Free is low.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1657), Tuple.Create("\"", 1690)
            
            #line 43 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 1663), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image002.png")
            
            #line default
            #line hidden
, 1663), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n\r\n                <br />\r\n            </li>\r\n            <li>\r\n                In the Tasks Pane, under Alert Tasks.  I select Send New Alerts to ServiceNow\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1909), Tuple.Create("\"", 1942)
            
            #line 49 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 1915), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image003.png")
            
            #line default
            #line hidden
, 1915), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                Next, I select the ServiceNow Field(s) I want to set when a ServiceNow Incident is created.  In my case I want the Assignment Group to be set to “Database Team”.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2243), Tuple.Create("\"", 2276)
            
            #line 55 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 2249), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image017.png")
            
            #line default
            #line hidden
, 2249), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <div>(Note: I pre-created the ServiceNow Group called Database Team in ServiceNow).</div>\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2444), Tuple.Create("\"", 2477)
            
            #line 57 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 2450), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image018.png")
            
            #line default
            #line hidden
, 2450), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n            </li>\r\n            <li>\r\n                Next, I select the ServiceNow Field(s) I want to set when a ServiceNow Incident is created.  In my case I want the Assignment Group to be set to “Database Team”.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2754), Tuple.Create("\"", 2787)
            
            #line 61 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 2760), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image019.png")
            
            #line default
            #line hidden
, 2760), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                I select the SCOM Group I want to filter on.  I select “Production Database Servers” and click Create.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3029), Tuple.Create("\"", 3062)
            
            #line 67 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 3035), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image020.png")
            
            #line default
            #line hidden
, 3035), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                Now all new Logical Disk Free Space alerts will be sent to Service Now but only if they are in the Production Database Servers Group.  I want to test this so I right click on the alert for one of my database servers in the Production Database Servers group.  Select Open, Health Explorer.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3490), Tuple.Create("\"", 3523)
            
            #line 73 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 3496), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image007.png")
            
            #line default
            #line hidden
, 3496), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                In Health Explorer I select Reset Health and Click Yes.  I click Close when it is done.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3750), Tuple.Create("\"", 3783)
            
            #line 78 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 3756), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image008.png")
            
            #line default
            #line hidden
, 3756), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                I also reset the heath of a second disk space alert but one that is not in the Database Servers Group.\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                When both alerts come back in.  I can see the DB server alert has a Resolution State of ServiceNow.  I can also see that the other server that is not in the Database Servers Group SV01 has not been sent to ServiceNow so the filtering based on group worked.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 4384), Tuple.Create("\"", 4417)
            
            #line 88 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 4390), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image021.png")
            
            #line default
            #line hidden
, 4390), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                I double click on the alert and I can see the Owner is set to Assignment Group and the Ticket ID is set to the ticket number in ServiceNow.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 4696), Tuple.Create("\"", 4729)
            
            #line 94 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 4702), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image022.png")
            
            #line default
            #line hidden
, 4702), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                Next, I open up ServiceNow and I can see just the one incident was created with Assignment group set to “Database Team”.  The second logical disk free space alert was filtered because it was not part of the “Production Database Servers” group\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 5111), Tuple.Create("\"", 5144)
            
            #line 100 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 5117), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image023.png")
            
            #line default
            #line hidden
, 5117), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n            <li>\r\n                I can go to the manage tab to verify it is setup the way I want it.\r\n                <div><img");

WriteAttribute("src", Tuple.Create(" src=\"", 5351), Tuple.Create("\"", 5384)
            
            #line 106 "..\..\Views\Help\Group.cshtml"
, Tuple.Create(Tuple.Create("", 5357), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Help/image024.png")
            
            #line default
            #line hidden
, 5357), false)
);

WriteLiteral(" /></div>\r\n                <br />\r\n                <br />\r\n            </li>\r\n        </ol>\r\n\r\n        <br />\r\n        <br />\r\n        <p>For additional assistance please contact <a");

WriteLiteral(" class=\"Orangecl\"");

WriteLiteral(" href=\"mailto:support@alertbridge.example\"");

WriteLiteral(">support@alertbridge.example</a></p>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
