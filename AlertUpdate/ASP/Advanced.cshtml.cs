/*
 * Renders a page that lists Workflow items in a DataTables grid with dropdown filters for each
 * column, and adds the scripts that let a user pick rows and manage their settings through Home
 * controller actions. Execute writes the markup in a single pass, one table row per model item,
 * then defines a Scripts section whose code embeds URLs resolved on the server by Url.Action. In
 * the browser, selecting rows posts their ids and types to GetSelectedWorkflows and puts the
 * returned HTML into ReplaceWithData. The New, edit and delete buttons then load PartialCreate or
 * PartialEdit into modals, or post to PartialDelete. After a successful save, the list is reloaded
 * for the same ids.
 */
namespace ASP
{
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
    using System.Collections.Generic;
    using AlertUpdate.Models;
    
    #line 2 "..\..\Views\Home\Advanced.cshtml"
    
    #line default
    #line hidden
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    
    /// <summary>
    /// The model is a sequence of Workflow. Execute enumerates it once to build the table body, and
    /// the DisplayNameFor lambdas read header text from Workflow property metadata, not from any
    /// single item.
    /// </summary>
    public class _Page_Views_Home_Advanced_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.IEnumerable<AlertUpdate.Models.Workflow>>
    {
        /// <summary>
        /// Does nothing; all output comes from Execute.
        /// </summary>
        public _Page_Views_Home_Advanced_cshtml()
        {
        }
        /// <summary>
        /// Returns the current application object as global_asax. The explicit cast throws
        /// InvalidCastException if the running application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page to the response in document order. The loop over Model is the only part
        /// of the markup driven by data; everything after the table is an empty container or
        /// spinner that the scripts fill or toggle later.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

// The filter bar starts hidden. The grid's initComplete callback shows it, and only at that point
// can the four dropdowns be filled from column data.
WriteLiteral("<div");

WriteLiteral(" id=\"searchHeader\"");

WriteLiteral(" class=\"row\"");

WriteLiteral(" style=\"display: none\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n\r\n        <i");

WriteLiteral(" class=\"fa fa-search\"");

WriteLiteral(" style=\"color: #39bf78;\"");

WriteLiteral("></i>\r\n\r\n        <span>\r\n            Search All:\r\n        </span>\r\n\r\n        <input");

// txtSearch takes the place of the grid's own search box, which the script hides. Its keyup
// handler runs a global search with regex off and smart search on, so words typed in any order
// match across all columns.
WriteLiteral(" id=\"txtSearch\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" />\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n        Class:\r\n        <div");

WriteLiteral(" id=\"class_filter\"");

WriteLiteral("></div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n        Management Pack:\r\n        <div");

WriteLiteral(" id=\"mp_filter\"");

WriteLiteral("></div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n        Rule or Monitor:\r\n        <div");

WriteLiteral(" id=\"type_filter\"");

WriteLiteral("></div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n        Enabled By Default\r\n        <div");

WriteLiteral(" id=\"default_filter\"");

WriteLiteral("></div>\r\n    </div>\r\n</div>\r\n\r\n<div");

// The initialLoad spinner is visible from the start. initComplete removes it rather than hiding
// it, so it shows only until the grid is first ready.
WriteLiteral(" class=\"spinnerTwo text-center\"");

WriteLiteral(" id=\"initialLoad\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"bounce1\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"bounce2\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"bounce3\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n\r\n<table");

// Every script selector finds the grid through the id example. The table stays hidden until
// DataTables finishes initializing, so rows are not shown before the grid styles them.
WriteLiteral(" id=\"example\"");

WriteLiteral(" class=\"table-condensed table-bordered table table-hover fnt125\"");

WriteLiteral(" cellspacing=\"0\"");

WriteLiteral(" width=\"100%\"");

WriteLiteral(" style=\"display: none\"");

WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th");

// This header cell has no text. It heads checkbox column 0 and also works as the select-all
// toggle. A click on the empty cell adds a check mark and selects only the rows that pass the
// current search. A click on the marked cell empties it and deselects every row.
WriteLiteral(" class=\"select-checkbox\"");

WriteLiteral(" id=\"selectAll\"");

WriteLiteral("></th>\r\n            <th>");

#line 68 "..\..\Views\Home\Advanced.cshtml"
            // Header order fixes the column indexes the script relies on: 1 Name, 2 ClassName, 3
            // WorkFlowType, 4 ManagementPack, 5 Enabled. Inserting a column here shifts every
            // filter and every data index in the scripts.
            Write(Html.DisplayNameFor(model => model.Name));

#line default
#line hidden
WriteLiteral("</th>\r\n            <th>");

#line 69 "..\..\Views\Home\Advanced.cshtml"
            Write(Html.DisplayNameFor(model => model.ClassName));

#line default
#line hidden
WriteLiteral("</th>\r\n            <th>");

#line 70 "..\..\Views\Home\Advanced.cshtml"
            Write(Html.DisplayNameFor(model => model.WorkFlowType));

#line default
#line hidden
WriteLiteral("</th>\r\n            <th>");

#line 71 "..\..\Views\Home\Advanced.cshtml"
            Write(Html.DisplayNameFor(model => model.ManagementPack));

#line default
#line hidden
WriteLiteral("</th>\r\n            <th>");

#line 72 "..\..\Views\Home\Advanced.cshtml"
            Write(Html.DisplayNameFor(model => model.Enabled));

#line default
#line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n\r\n    <tbody>\r\n");

#line 77 "..\..\Views\Home\Advanced.cshtml"
        
#line default
#line hidden
#line 77 "..\..\Views\Home\Advanced.cshtml"
         // One row per workflow. An empty model gives an empty tbody, which DataTables shows as a
         // grid with no rows.
         foreach (var item in Model) {

#line default
#line hidden
WriteLiteral("            <tr");

// Writes an id attribute whose value is item.iD, encoded as attribute text. Each grid row is
// thereby tied to one workflow.
WriteAttribute("id", Tuple.Create(" id=", 1701), Tuple.Create("", 1713), Tuple.Create(Tuple.Create("", 1705), Tuple.Create<System.Object, System.Int32>(item.iD
, 1705), false));

WriteLiteral(" class=\"itemName\"");

WriteLiteral(" value=\"Rule\"");

// The empty first cell is filled by the select-checkbox styling of column 0. It holds no data, so
// the script turns ordering off for that column.
WriteLiteral(">\r\n                <td></td>\r\n                <td>");

#line 81 "..\..\Views\Home\Advanced.cshtml"
               Write(Html.DisplayFor(modelItem => item.Name));

#line default
#line hidden
WriteLiteral("</td>\r\n                <td>");

#line 82 "..\..\Views\Home\Advanced.cshtml"
               Write(Html.DisplayFor(modelItem => item.ClassName));

#line default
#line hidden
WriteLiteral("</td>\r\n                <td>");

#line 83 "..\..\Views\Home\Advanced.cshtml"
               // The text of this cell is what the scripts send as workflowType (row data index 3)
               // with each request, so the actions receive exactly this display text.
               Write(Html.DisplayFor(modelItem => item.WorkFlowType));

#line default
#line hidden
WriteLiteral("</td>\r\n                <td>");

#line 84 "..\..\Views\Home\Advanced.cshtml"
               Write(Html.DisplayFor(modelItem => item.ManagementPack));

#line default
#line hidden
WriteLiteral("</td>\r\n                <td>");

#line 85 "..\..\Views\Home\Advanced.cshtml"
               // The Enabled By Default filter builds its options from the distinct contents of
               // this column's cells.
               Write(Html.DisplayFor(modelItem => item.Enabled));

#line default
#line hidden
WriteLiteral("</td>\r\n            </tr>\r\n");

#line 87 "..\..\Views\Home\Advanced.cshtml"
        }

#line default
#line hidden
WriteLiteral("    </tbody>\r\n</table>\r\n\r\n<hr");

WriteLiteral(" style=\"margin-bottom: 10px\"");

WriteLiteral(" />\r\n\r\n<div");

// ReplaceWithData, ReplaceWithCreate and ReplaceWithEdit start empty. Their content is replaced
// wholesale by the HTML the list, create and edit actions return, so elements inside them, such as
// the New button, are new after each load and must have their handlers bound again.
WriteLiteral(" id=\"ReplaceWithData\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"ReplaceWithCreate\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"ReplaceWithEdit\"");

WriteLiteral("></div>\r\n\r\n\r\n<div");

WriteLiteral(" class=\"spinnerTwo text-center\"");

// divloading is the shared spinner for loading the list, the create form, the edit form and
// deletes. beforeSend shows it, and both the success and error paths hide it, so a failed call
// does not leave it on screen.
WriteLiteral(" id=\"divloading\"");

WriteLiteral(" style=\"display: none\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"bounce1\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"bounce2\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"bounce3\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n\r\n");

            // The lambda is stored and runs only when the Scripts section is rendered. The scripts
            // are therefore written wherever that section is placed, not at this point in the
            // markup.
            DefineSection("Scripts", () => {
// The dom string puts an empty cell and the filter box on top, then the table, then the length
// menu, info and pager. oLanguage clears the search label, and the box itself is hidden later.
// multi+shift lets each click add a row and shift extend a range. A length of -1 means all rows.
// The grid sorts by Name ascending by default.
WriteLiteral("\r\n\r\n\r\n    <script>\r\n        $(document).ready(function() {\r\n            var table = $(\'#example\').DataTable({\r\n                dom: \"<\'row\'<\'col-sm-6\'><\'col-sm-6\'f>>\" +\r\n                    \"<\'row\'<\'col-sm-12\'tr>>\" +\r\n                    \"<\'row\'<\'col-sm-5\'l><\'col-sm-1\'i><\'col-sm-6\'p>>\",\r\n                select: {\r\n                    style: \'multi+shift\'\r\n                },\r\n                \"oLanguage\": {\r\n                    \"sSearch\": \"\"\r\n                },\r\n\r\n                columnDefs: [\r\n                    {\r\n                        orderable: false,\r\n                        className: \'select-checkbox\',\r\n                        targets: 0\r\n                    }\r\n                ],\r\n                aLengthMenu: [\r\n                    [5, 10, 25, 50, 100, -1],\r\n                    [5, 10, 25, 50, 100, \"All\"]\r\n                ],\r\n                iDisplayLength: 10,\r\n                order: [[1, \'asc\']],\r\n\r\n                initComplete: function() {\r\n                    $(\'#example\').show();\r\n                    $(\'#searchHeader\').show();\r\n\r\n                    $(\'#initialLoad\').remove();\r\n                    this.api().columns([2]).every(function() {\r\n                        var column = this;\r\n                        var select = $(\'<select class=\"form-control\"><option value=\"\"></option></select>\')\r\n                            .appendTo(\'#class_filter\')\r\n                            .on(\'change\',\r\n                                function() {\r\n                                    var val = $.fn.dataTable.util.escapeRegex(\r\n                                        $(this).val()\r\n                                    );\r\n\r\n                                    column\r\n                                        .search(val ? \'^\' + val + \'$\' : \'\', true, false)\r\n                                        .draw();\r\n                                });\r\n\r\n                        column.data().unique().sort().each(function(d, j) {\r\n                            select.append(\'<option value=\"\' + d + \'\">\' + d + \'</option>\')\r\n                        });\r\n                    });\r\n\r\n\r\n                    this.api().columns([4]).every(function() {\r\n                        var column = this;\r\n                        var select = $(\'<select class=\"form-control\"><option value=\"\"></option></select>\')\r\n                            .appendTo(\'#mp_filter\')\r\n                            .on(\'change\',\r\n                                function() {\r\n                                    var val = $.fn.dataTable.util.escapeRegex(\r\n                                        $(this).val()\r\n                                    );\r\n\r\n                                    column\r\n                                        .search(val ? \'^\' + val + \'$\' : \'\', true, false)\r\n                                        .draw();\r\n                                });\r\n\r\n                        column.data().unique().sort().each(function(d, j) {\r\n                            select.append(\'<option value=\"\' + d + \'\">\' + d + \'</option>\')\r\n                        });\r\n                    });\r\n\r\n                    this.api().columns([3]).every(function() {\r\n                        var column = this;\r\n\r\n                        var select = $(\'<select class=\"form-control\"><option value=\"\"></option></select>\')\r\n                            .appendTo(\'#type_filter\')\r\n                            .on(\'change\',\r\n                                function() {\r\n                                    var val = $.fn.dataTable.util.escapeRegex(\r\n                                        $(this).val()\r\n                                    );\r\n\r\n                                    column\r\n                                        .search(val ? \'^\' + val + \'$\' : \'\', true, false)\r\n                                        .draw();\r\n                                });\r\n\r\n                        column.data().unique().sort().each(function(d, j) {\r\n                            select.append(\'<option value=\"\' + d + \'\">\' + d + \'</option>\')\r\n                        });\r\n                    });\r\n\r\n                    this.api().columns([5]).every(function() {\r\n                        var column = this;\r\n                        var select = $(\'<select class=\"form-control\"><option value=\"\"></option></select>\')\r\n                            .appendTo(\'#default_filter\')\r\n                            .on(\'change\',\r\n                                function() {\r\n                                    var val = $.fn.dataTable.util.escapeRegex(\r\n                                        $(this).val()\r\n                                    );\r\n\r\n                                    column\r\n                                        .search(val ? \'^\' + val + \'$\' : \'\', true, false)\r\n                                        .draw();\r\n                                });\r\n\r\n                        column.data().unique().sort().each(function(d, j) {\r\n                            select.append(\'<option value=\"\' + d + \'\">\' + d + \'</option>\')\r\n                        });\r\n                    });\r\n\r\n                }\r\n            });\r\n\r\n\r\n            $(\'#selectAll\').on(\'click\',\r\n                function() {\r\n                    var childNodes = $(\"#selectAll\");\r\n\r\n                    if (childNodes.is(\':empty\')) {\r\n                        childNodes.append(\r\n                            \"<div id=selectSpan><span style=\'cursor:default\' class=\'partTwo\'>&#10004;</span></div>\");\r\n                        table.rows({ search: \'applied\' }).select();\r\n\r\n                    } else {\r\n                        childNodes.empty();\r\n                        table.rows().deselect();\r\n\r\n                    }\r\n                });\r\n\r\n\r\n            $(\'#example_filter\').hide();\r\n\r\n            $(\'#txtSearch\').on(\'keyup\',\r\n                function() {\r\n                    $(\'#example\')\r\n                        .DataTable()\r\n                        .search($(\'#txtSearch\').val(), false, true)\r\n                        .draw();\r\n                });\r\n\r\n\r\n            $(\"#button\").click(function() {\r\n                table.row(\".selected\").remove().draw(false);\r\n            });\r\n\r\n            table\r\n                .on(\"select.dt deselect.dt\",\r\n                    function() {\r\n\r\n                        var count = table.rows({ selected: true }).count();\r\n                        if (count === 1) {\r\n\r\n                            var tableData = table.rows({ selected: true }).data();\r\n                            var serviceData = tableData[0];\r\n                            var serviceID = serviceData.DT_RowId;\r\n                            var workflowType = tableData[0][3];\r\n\r\n                            $.ajax({\r\n                                type: \"POST\",\r\n                                url: \'");
            
            #line 223 "..\..\Views\Home\Advanced.cshtml"
// The select and deselect handler runs on every selection change and issues a new request for the
// whole current selection. With exactly one row selected, it posts that row's DT_RowId as id and
// its column 3 text as workflowType to this URL.
Write(Url.Action("GetSelectedWorkflows", "Home"));

#line default
#line hidden
// The New button exists only in the returned HTML, so its click handler is attached after each
// insert. Clicking it fetches the create form for the same id and type, puts it in
// ReplaceWithCreate and toggles CreateModal open.
WriteLiteral("\',\r\n                                data: { \'id\': serviceID, \'workflowType\': workflowType " +
"},\r\n                                cache: false,\r\n                                beforeSend: " +
"function() {\r\n                                    $(\"#divloading\").show();\r\n                " +
"                },\r\n                                success: function(data) {\r\n             " +
"                       $(\"#divloading\").hide();\r\n                                    $(" +
"\"#ReplaceWithData\").html(data);\r\n\r\n                                    $(\"#newBtn\").clic" +
"k(function() {\r\n\r\n                                        $.ajax({\r\n                          " +
"                  type: \"GET\",\r\n                                            url: \'");
            
            #line 246 "..\..\Views\Home\Advanced.cshtml"
// On error the alert shows errorThrown, and the modal toggle and spinner hide still run.
Write(Url.Action("PartialCreate", "Home"));

#line default
#line hidden
// Any selection count other than one, zero included, takes the list path. Ids and types are
// collected in selection order into two arrays and joined with commas, so ids 11 and 12 of types
// Rule and Monitor are sent as id 11,12 and workflowType Rule,Monitor. Position in the two strings
// pairs each id with its type.
WriteLiteral("\',\r\n                                            data: { \'id\': serviceID, \'workflowTyp" +
"e\': workflowType },\r\n                                            cache: false,\r\n               " +
"                             beforeSend: function() {\r\n                                            " +
"    $(\"#divloading\").show();\r\n                                            },\r\n               " +
"                             success: function(data) {\r\n                                           " +
"     $(\"#ReplaceWithCreate\").html(data);\r\n                                                $(" +
"\"#CreateModal\").modal(\"toggle\");\r\n                                                $(\"#divloa" +
"ding\").hide();\r\n                                            },\r\n                                 " +
"           error: function(XMLHttpRequest, textStatus, errorThrown) {\r\n                           " +
"         alert(\"Error: Please Retry or check the Operations Manager event log on the server f" +
"or additional information: \" + errorThrown);\r\n                                                $(" +
"\"#CreateModal\").modal(\"toggle\");\r\n                                                $(\"#divloa" +
"ding\").hide();\r\n                                            }\r\n                             " +
"           });\r\n\r\n                                    });\r\n\r\n\r\n                                },\r" +
"\n                                error: function(XMLHttpRequest, textStatus, errorThrown) {\r\n  " +
"                                  alert(\"Error: Please Retry or check the Operations Manager ev" +
"ent log on the server for additional information: \" + errorThrown);\r\n                          " +
"          $(\"#divloading\").hide();\r\n                                }\r\n\r\n                  " +
"          });\r\n\r\n                        } else {\r\n\r\n\r\n                            var mult" +
"ItableData = table.rows({ selected: true }).data();\r\n\r\n                            var idArr =" +
" [];\r\n                            var rowOrMonitorArr = [];\r\n\r\n                            for (v" +
"ar i = 0; i < multItableData.length; i++) {\r\n\r\n\r\n                                idArr.push(multItabl" +
"eData[i].DT_RowId);\r\n                                rowOrMonitorArr.push(multItableData[i][3]);\r\n  " +
"                          }\r\n\r\n\r\n                            var x = idArr.toString();\r\n        " +
"                    var y = rowOrMonitorArr.toString();\r\n\r\n\r\n                            $.aj" +
"ax({\r\n                                type: \"POST\",\r\n                                url: \'");
            
            #line 302 "..\..\Views\Home\Advanced.cshtml"
// The list path posts both joined strings to the same action as the single-row path.
Write(Url.Action("GetSelectedWorkflows", "Home"));

#line default
#line hidden
// On success this path also turns the returned #table_id into a DataTable without searching or
// paging. Its empty-table text points the user to New, which the single-row path does not set.
WriteLiteral("\',\r\n                                data: { \'id\': x, \'workflowType\': y },\r\n             " +
"                   cache: false,\r\n                                beforeSend: function() {\r\n   " +
"                                 $(\"#divloading\").show();\r\n                                }" +
",\r\n                                success: function(data) {\r\n                                  " +
"  $(\"#divloading\").hide();\r\n                                    $(\"#ReplaceWithData\").html(data" +
");\r\n\r\n                                    $(\"#table_id\").DataTable({\r\n                          " +
"              searching: false,\r\n                                        paging: false,\r\n     " +
"                                   \"language\": {\r\n                                           " +
" \"emptyTable\":\r\n                                                \"No workflows found. &nbsp; Click" +
" New to create a workflow\"\r\n                                        }\r\n                         " +
"           });\r\n\r\n\r\n                                    $(\"#newBtn\").click(function() {\r\n\r\n   " +
"                                     $.ajax({\r\n                                            type:" +
" \"GET\",\r\n\r\n                                            url: \'");
            
            #line 334 "..\..\Views\Home\Advanced.cshtml"
// Same create-form request as the single-row path, but with the comma-joined id and type lists.
Write(Url.Action("PartialCreate", "Home"));

#line default
#line hidden
// The change handlers are delegated from document because #Name, #EditName and their value fields
// only exist once a create or edit partial has been loaded. Picking ResolutionState asks for the
// dropdown version of the value field. Any other name asks for the plain version only when the
// current field is not already an input, so a typed value is kept when switching between
// non-resolution names. createNew reads the target id and type from elements that the create
// partial renders. On success it reloads the list through reloadSelectedWorkflows, so the new
// entry shows up.
WriteLiteral("\',\r\n                                            data: { \'id\': x, \'workflowType\': y },\r" +
"\n                                            cache: false,\r\n                                     " +
"       beforeSend: function() {\r\n                                                $(\"#divloading\"" +
").show();\r\n                                            },\r\n                                      " +
"      success: function(data) {\r\n                                                $(\"#ReplaceWithC" +
"reate\").html(data);\r\n                                                $(\"#CreateModal\").modal(\"tog" +
"gle\");\r\n                                                $(\"#divloading\").hide();\r\n                " +
"                            },\r\n                                            error: function(XMLH" +
"ttpRequest, textStatus, errorThrown) {\r\n                                                alert(\"Er" +
"ror: Please Retry or check the Operations Manager event log on the server for additional infor" +
"mation: \" + errorThrown);\r\n                                                $(\"#CreateModal\").moda" +
"l(\"toggle\");\r\n                                                $(\"#divloading\").hide();\r\n          " +
"                                  }\r\n                                        });\r\n\r\n         " +
"                           });\r\n\r\n\r\n                                },\r\n                                error: function(XMLHttpRequest, textStatus, errorThrown) {\r\n" +
"                                    alert(\"Error: Please Retry or check the Operations Manager event log on the server for additional information: \" + errorThrown);\r\n" +
"                                    $(\"#divloading\").hide();\r\n                                }\r\n\r\n                      " +
"      });\r\n\r\n\r\n                        }\r\n\r\n\r\n                    });\r\n        });\r\n\r\n\r\n   " +
" </script>\r\n\r\n\r\n    <script>\r\n\r\n\r\n        $(document).on(\"change\",\r\n            \"#Name\",\r\n " +
"           function() {\r\n\r\n                if ($(this).val() === \'ResolutionState\') {\r\n      " +
"              getResStates(\'Yes\');\r\n                } else {\r\n\r\n                    if ($(\'#New" +
"Value\').is(\'input\')) {\r\n\r\n                    } else {\r\n                        getResStates(" +
"\'No\');\r\n                    }\r\n                }\r\n            });\r\n\r\n\r\n        $(document)." +
"on(\"change\",\r\n            \"#EditName\",\r\n            function() {\r\n\r\n                if ($(thi" +
"s).val() === \'ResolutionState\') {\r\n                    getEditResStates(\'Yes\');\r\n            " +
"    } else {\r\n\r\n                    if ($(\'#EditNewValue\').is(\'input\')) {\r\n\r\n                 " +
"   } else {\r\n                        getEditResStates(\'No\');\r\n                    }\r\n        " +
"        }\r\n            });\r\n\r\n\r\n        function createNew() {\r\n\r\n            var NameValue" +
" = $(\"#Name\").val();\r\n            var GroupValue = $(\"#GroupIdFilter\").val();\r\n            va" +
"r NewValue = $(\"#NewValue\").val();\r\n            var selectedID = $(\"#selectedID\").text();\r\n       " +
"     var workflowType = $(\"#workflowType\").text();\r\n\r\n            $.ajax({\r\n                typ" +
"e: \"POST\",\r\n                url: \'");
            
            #line 445 "..\..\Views\Home\Advanced.cshtml"
// createNew posts the anti-forgery token together with the form fields. jQuery's val() takes the
// token from the first input named __RequestVerificationToken on the page when the call runs.
// divloadingCreate is looked up when the call runs; if no such element is present, show and hide
// do nothing.
Write(Url.Action("ActionCreate", "Home"));

#line default
#line hidden
// reloadSelectedWorkflows reloads the settings list for the selected ids and sends their types,
// read from the selected rows in the same order as the selection handler reads them. Its New
// button passes both on to PartialCreate. Create, edit and delete all use it to refresh after a
// successful save.
WriteLiteral("\',\r\n                beforeSend: function() {\r\n                    $(\"#divloadingCre" +
"ate\").show();\r\n                },\r\n                data: {\r\n                    \'__RequestVerificationToken\': $(\'input[name=__RequestVerificationToken]\').val(),\r\n                    \'id\': selectedID" +
",\r\n                    \'NameValue\': NameValue,\r\n                    \'GroupValue\': GroupV" +
"alue,\r\n                    \'NewValue\': NewValue,\r\n                    \'workflowType\': workflo" +
"wType\r\n                },\r\n\r\n                success: function(e) {\r\n                    $" +
"(\"#CreateModal\").modal(\"toggle\");\r\n                    reloadSelectedWorkflows(selectedID);\r\n                " +
"    $(\"#divloadingCreate\").hide();\r\n\r\n\r\n                },\r\n                error: functi" +
"on(XMLHttpRequest, textStatus, errorThrown) {\r\n                    alert(\"Error: Please Retry or" +
" check the Operations Manager event log on the server for additional information: \" + errorThr" +
"own);\r\n                    $(\"#CreateModal\").modal(\"toggle\");\r\n                    $(\"#divload" +
"ingCreate\").hide();\r\n                }\r\n            });\r\n        }\r\n\r\n\r\n        function reloadSelectedWorkflows" +
"(selectedID) {\r\n\r\n            var workflowType = $(\'#example\').DataTable().rows({ selected: true }).data().pluck(3).join(\',\');\r\n\r\n            $.ajax({\r\n           " +
"     type: \"POST\",\r\n                url: \'");
            
            #line 480 "..\..\Views\Home\Advanced.cshtml"
// Callers pass the id text they read from #selectedID or #globalID in the loaded partial, so the
// reload targets whatever id that partial carried, not a value kept by this script.
Write(Url.Action("GetSelectedWorkflows", "Home"));

#line default
#line hidden
// After a reload, #table_id is rebuilt without search or paging and without the custom empty-table
// text. divloading is hidden only at the end of success, after the New handler has been bound to
// the fresh button.
WriteLiteral("\',\r\n                data: { \'id\': selectedID, \'workflowType\': workflowType },\r\n          " +
"      cache: false,\r\n                beforeSend: function() {\r\n                    $(\"#divl" +
"oading\").show();\r\n                },\r\n                success: function(data) {\r\n            " +
"        $(\"#ReplaceWithData\").html(data);\r\n\r\n                    $(\"#table_id\").DataTable({ sea" +
"rching: false, paging: false });\r\n\r\n                    $(\"#newBtn\").click(function() {\r\n\r\n\r\n   " +
"                     $.ajax({\r\n                            type: \"GET\",\r\n                      " +
"      url: \'");
            
            #line 510 "..\..\Views\Home\Advanced.cshtml"
// The New button after a reload requests the create form with this reload's id and type values.
Write(Url.Action("PartialCreate", "Home"));

#line default
#line hidden
// DeleteButtonClicked takes the entry number from the clicked element's data-assigned-id and the
// workflow id from the text of #globalID. It sends them as propNumber and id, together with the
// anti-forgery token.
WriteLiteral("\',\r\n                            data: { \'id\': selectedID, \'workflowType\': workflowType },\r\n                         " +
"   cache: false,\r\n                            beforeSend: function() {\r\n                      " +
"          $(\"#divloading\").show();\r\n                            },\r\n                         " +
"   success: function(data) {\r\n                                $(\"#ReplaceWithCreate\").html(data);" +
"\r\n                                $(\"#CreateModal\").modal(\"toggle\");\r\n                        " +
"        $(\"#divloading\").hide();\r\n                            },\r\n                            err" +
"or: function(XMLHttpRequest, textStatus, errorThrown) {\r\n                                alert(\"" +
"Error: Please Retry or check the Operations Manager event log on the server for additional info" +
"rmation: \" + errorThrown);\r\n                                $(\"#CreateModal\").modal(\"toggle\");\r\n   " +
"                             $(\"#divloading\").hide();\r\n                            }\r\n          " +
"              });\r\n\r\n                    });\r\n\r\n                    $(\"#divloading\").hide();\r\n  " +
"              },\r\n                error: function(XMLHttpRequest, textStatus, errorThrown) {\r\n    " +
"                alert(\"Error: Please Retry or check the Operations Manager event log on the ser" +
"ver for additional information: \" + errorThrown);\r\n                    $(\"#divloading\").hide()" +
";\r\n                }\r\n            });\r\n        }\r\n\r\n\r\n        function DeleteButtonClicked(elem)" +
" {\r\n            var id = $(elem).data(\"assigned-id\");\r\n            var globalID = $(\"#globalID" +
"\").text();\r\n\r\n            $.ajax({\r\n                type: \"post\",\r\n                url: \'");
            
            #line 565 "..\..\Views\Home\Advanced.cshtml"
// On success the list is reloaded for the same globalID, so the removed entry disappears from
// ReplaceWithData.
Write(Url.Action("PartialDelete", "Home"));

#line default
#line hidden
// EditButtonClicked reads the same two values as delete and GETs the edit form. The returned HTML
// replaces ReplaceWithEdit before EditModal is toggled open.
WriteLiteral("\',\r\n                data: {\r\n                    \'__RequestVerificationToken\': $(\'input[name=__RequestVerificationToken]\').val(),\r\n                    \'id\': globalID,\r\n              " +
"      \'propNumber\': id\r\n                },\r\n                beforeSend: function() {\r\n        " +
"            $(\"#divloading\").show();\r\n                },\r\n                success: function(e" +
") {\r\n                    reloadSelectedWorkflows(globalID);\r\n                    $(\"#divloading\").hide();\r\n    " +
"            },\r\n                error: function(XMLHttpRequest, textStatus, errorThrown) {\r\n        " +
"            alert(\"Error: Please Retry or check the Operations Manager event log on the server fo" +
"r additional information: \" + errorThrown);\r\n                    $(\"#divloading\").hide();\r\n    " +
"            }\r\n            });\r\n\r\n        }\r\n\r\n\r\n        function EditButtonClicked(elem) {\r\n    " +
"        var id = $(elem).data(\"assigned-id\");\r\n\r\n            var globalID = $(\"#globalID\").text" +
"();\r\n\r\n            $.ajax({\r\n                type: \"GET\",\r\n                url: \'");
            
            #line 601 "..\..\Views\Home\Advanced.cshtml"
// The same action name is called by GET here to load the form and by POST from editNew to save it.
Write(Url.Action("PartialEdit", "Home"));

#line default
#line hidden
// editNew reads fields whose ids carry an Edit prefix. Both form containers can hold content at
// once, and a jQuery id selector returns only the first match, so the create and edit forms need
// distinct ids.
WriteLiteral("\',\r\n                data: { \'id\': globalID, \'propNumber\': id },\r\n                cache:" +
" false,\r\n                beforeSend: function() {\r\n                    $(\"#divloading\").show" +
"();\r\n                },\r\n                success: function(data) {\r\n                    $(\"#" +
"ReplaceWithEdit\").html(data);\r\n                    $(\"#EditModal\").modal(\"toggle\");\r\n            " +
"        $(\"#divloading\").hide();\r\n                },\r\n                error: function(XMLHttpReque" +
"st, textStatus, errorThrown) {\r\n                    alert(\"Error: Please Retry or check the Opera" +
"tions Manager event log on the server for additional information: \" + errorThrown);\r\n          " +
"          $(\"#EditModal\").modal(\"toggle\");\r\n                    $(\"#divloading\").hide();\r\n       " +
"         }\r\n            });\r\n\r\n        }\r\n\r\n\r\n        function editNew() {\r\n\r\n            var" +
" NameValue = $(\"#EditName\").val();\r\n            var GroupValue = $(\"#EditGroupIdFilter" +
"\").val();\r\n            var NewValue = $(\"#EditNewValue\").val();\r\n            var selectedID =" +
" $(\"#globalID\").text();\r\n            var workflowType = $(\"#EditworkflowType\").text();\r\n      " +
"      var propNumber = $(\"#EditpropNumber\").text();\r\n\r\n            $.ajax({\r\n                t" +
"ype: \"post\",\r\n                url: \'");
            
            #line 639 "..\..\Views\Home\Advanced.cshtml"
// The save posts propNumber from the edit form together with the name, group and new value fields
// and the anti-forgery token.
Write(Url.Action("PartialEdit", "Home"));

#line default
#line hidden
// editNew reads all its values from the edit partial, including its hidden propNumber. It toggles
// the modal closed and reloads through reloadSelectedWorkflows on success. It also toggles the
// modal on error, so the form closes either way.
WriteLiteral("\',\r\n                data: {\r\n                    \'__RequestVerificationToken\': $(\'input[name=__RequestVerificationToken]\').val(),\r\n                    \'id\': selectedID,\r\n               " +
"     \'NameValue\': NameValue,\r\n                    \'GroupValue\': GroupValue,\r\n                " +
"    \'NewValue\': NewValue,\r\n                    \'workflowType\': workflowType,\r\n                " +
"    \'propNumber\': propNumber\r\n                },\r\n                beforeSend: function() {\r" +
"\n                    $(\"#divloadingEdit\").show();\r\n                },\r\n                suc" +
"cess: function(e) {\r\n                    $(\"#EditModal\").modal(\"toggle\");\r\n                 " +
"   reloadSelectedWorkflows(selectedID);\r\n                    $(\"#divloadingEdit\").hide();\r\n                },\r\n" +
"                error: function(XMLHttpRequest, textStatus, errorThrown) {\r\n                  " +
"  alert(\"Error: Please Retry or check the Operations Manager event log on the server for additi" +
"onal information: \" + errorThrown);\r\n                    $(\"#EditModal\").modal(\"toggle\");\r\n     " +
"               $(\"#divloadingEdit\").hide();\r\n                }\r\n            });\r\n        }\r\n\r\n\r" +
"\n        function getResStates(status) {\r\n\r\n            $.ajax({\r\n                type: \"GET" +
"\",\r\n                url: \'");
            
            #line 683 "..\..\Views\Home\Advanced.cshtml"
// getResStates asks for the create form's value field, with status Yes for the resolution-state
// dropdown or No for the plain field, and formType new. The returned HTML replaces #ResolutionDDL.
// No error handler is set, so after a failed call the field stays as it was.
Write(Url.Action("GetResolutionStates", "Home"));

#line default
#line hidden
WriteLiteral("\',\r\n                data: { \'status\': status, \'formType\': \'new\' },\r\n               " +
" cache: false,\r\n                success: function(data) { $(\'#ResolutionDDL\').html(data); }" +
"\r\n            });\r\n        }\r\n\r\n\r\n        function getEditResStates(status) {\r\n\r\n        " +
"    $.ajax({\r\n                type: \"GET\",\r\n                url: \'");
            
            #line 696 "..\..\Views\Home\Advanced.cshtml"
// getEditResStates is the same call with formType edit. It fills #EditResolutionDDL, so the create
// and edit forms each keep their own value field.
Write(Url.Action("GetResolutionStates", "Home"));

#line default
#line hidden
WriteLiteral("\',\r\n                data: { \'status\': status, \'formType\': \'edit\' },\r\n               " +
" cache: false,\r\n                success: function(data) { $(\'#EditResolutionDDL\').html(data" +
"); }\r\n            });\r\n        }\r\n\r\n    </script>\r\n\r\n");
            });

        }
    }
}
#pragma warning restore 1591
