<%@ Page Title="" Language="C#" MasterPageFile="~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseOptions.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Knowledgebase_Knowledgebase_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="helpdeskhead" runat="Server">
    <title>Knowledgebase Options | Configuration</title>
    <link rel="stylesheet" media="screen" type="text/css" href="<%= LS.General.PathPrefix() %>css/colorpicker/colorpicker.css" />
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>js/colorpickerv2.js"></script>
    <script src="<%= LS.General.PathPrefix() %>js/jquery.MultiFile.js.aspx?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <link rel="stylesheet" type="text/css" href="<%= LS.General.PathPrefix() %>cleditor/jquery.cleditor.css" />
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>cleditor/jquery.cleditor.min.js.aspx?<%: LS.General.GetWebversion(false) %>"></script>
    <script src="<%= LS.General.PathPrefix() %>js/DragUpload.js" type="text/javascript"></script>
    <script src="<%= LS.General.PathPrefix() %>js/globalize.js?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <script src="<%= LS.General.PathPrefix() %>js/jquery.jeditable.js?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <script src="<%= LS.General.PathPrefix() %>js/ConfigTable.js.aspx?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <script src="<%= LS.General.PathPrefix() %>js/jquery.dataTables.Tomextensions.js?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <script src="<%= LS.General.PathPrefix() %>js/JSON2.js?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <script type="text/javascript">
        $(document).ready(function () {
            $.ui.dialog.prototype._focusTabbable = function () { };
            $("#navigationLeft a#kboptions").addClass("active");

            window.tables = MakeConfigtablesArray("#editcategories", "KnowledgebaseActions.aspx", undefined, undefined, function () {
                setTimeout(function () {
                    $('#kbmenuli').load('<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebasePageActions.aspx?action=kbmenuli');
                }, 500);
            });

            $('#editcategories tbody tr:first-child').trigger('click');
            $(window).trigger('resize');

            $(document).on('click', '.kbcolor', function () {
                addColorpicker($(this));
                $(this).click();
            });

            $('.kbcolor').each(function () {
                addColorpicker($(this));
            });

            $('#maxkbarticles').LSSlimSelect(false, 'width: 150px;');
            $('#kbsort').LSSlimSelect(false, 'width: 150px;');
            $('#kbattachmentstop').LSSlimSelect(false, 'width: 230px;');

            $('#kbattachmentstopcontainer').toggle($('#showkbembeddedimages')[0].checked);
        });
        

        $(document).on('click', '#editcategories tbody tr', function () {
            $('#categoryitems').load('<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=getkbcategory&id=' + $(this).find('td:nth-child(3)').html());
            $('#editcategories tbody tr').removeClass('selectedrow');
            $(this).addClass('selectedrow');
            var titleelement = $(this).find('td:nth-child(2)');
            var title = titleelement.children().length > 0 ? titleelement.find('input').val() : titleelement.text();
            $('#categorytitle').text(title);
        });

        $(document).on('click', '.table-action-deletelink', function (e) {
            e.stopPropagation();
        });

        function addColorpicker(element) {
            initiateColorpicker(element, function (colpkr) {
                $.post("<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=changekbcolor&id=" + element.data('id'), { "color": rgb2hex(element.css('backgroundColor')) }, function (data) {
                        data = JSON.parse(data);
                        if(data.Error) {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                        else {
                            $(colpkr).fadeOut(500);
                            return false;
                        }
                    });
            });
        }

        $(document).on('change', '#maxkbarticles, #kbattachmentstop, #kbsort', function () {
            $.post('<%= LS.General.PathPrefix() %>configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editsetting&field=' + $(this).attr('id') + '&type=3', { 'value': '{"' + $(this).attr('id') + '":"' + $(this).val() + '"}' });
        });
        $(document).on('change', '#kbagentonly, #kbenabled, #showkbembeddedimages', function () {
            var elementid = $(this).attr('id');
            $.post('<%= LS.General.PathPrefix() %>configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=editsetting&field=' + $(this).attr('id') + '&type=2', { 'value': '{"' + $(this).attr('id') + '":"' + ($(this).prop('checked') ? 'on' : '') + '"}' }, function () {
                if (elementid === 'kbagentonly' || elementid === 'kbenabled') window.location.reload();
            });
        });
        
        $(document).on('click', '#editcategories .up', function (e) {
            e.preventDefault();
            if ($('#editcategories tbody tr.dummy').index() != $('#editcategories tbody tr').length - 1) {
                $('#editcategories tbody tr:last-child').after($('#editcategories tbody tr.dummy'));
            }
            var element = $(this).parent().parent();
            if (element.index() != 0) {
                var thisclass = element.attr('class');
                element.attr('class', element.prev().attr('class'));
                element.prev().attr('class', thisclass);
                element.after(element.prev());
                element.effect("highlight", 2000);
                element.next().effect("highlight", 2000);
                sendCategorySort();
            }
        });

        $(document).on('click', '#editcategories .down', function (e) {
            e.preventDefault();
            if ($('#editcategories tbody tr.dummy').index() != $('#editcategories tbody tr').length - 1) {
                $('#editcategories tbody tr:last-child').after($('#editcategories tbody tr.dummy'));
            }
            var element = $(this).parent().parent();
            if (element.index() != $('#editcategories tbody tr').length - 2) {
                var thisclass = element.attr('class');
                element.attr('class', element.next().attr('class'));
                element.next().attr('class', thisclass);
                element.before(element.next());
                element.effect("highlight", 2000);
                element.prev().effect("highlight", 2000);
                sendCategorySort();
            }
        });

        function sendCategorySort() {
            var list = '';
            $('#editcategories tbody tr:not(.dummy)').each(function () {
                list += list == '' ? '' : ',';
                list += $(this).find('td:nth-child(3)').html();
            });
            $.post('<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=catsort', { ids: list }, function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            });
        }
        
        $(document).on('click', '#editarticles .up', function (e) {
            e.preventDefault();
            if ($('#editarticles tbody tr.dummy').index() != $('#editarticles tbody tr').length - 1) {
                $('#editarticles tbody tr:last-child').after($('#editarticles tbody tr.dummy'));
            }
            var element = $(this).parent().parent();
            if (element.index() != 0) {
                var thisclass = element.attr('class');
                element.attr('class', element.prev().attr('class'));
                element.prev().attr('class', thisclass);
                element.after(element.prev());
                element.effect("highlight", 2000);
                element.next().effect("highlight", 2000);
                sendArticlesSort();
            }
        });

        $(document).on('click', '#editarticles .down', function (e) {
            e.preventDefault();
            if ($('#editarticles tbody tr.dummy').index() != $('#editarticles tbody tr').length - 1) {
                $('#editarticles tbody tr:last-child').after($('#editarticles tbody tr.dummy'));
            }
            var element = $(this).parent().parent();
            if (element.index() != $('#editarticles tbody tr').length - 2) {
                var thisclass = element.attr('class');
                element.attr('class', element.next().attr('class'));
                element.next().attr('class', thisclass);
                element.before(element.next());
                element.effect("highlight", 2000);
                element.prev().effect("highlight", 2000);
                sendArticlesSort();
            }
        });

        $(document).on('click', '#editcategories thead tr th', function () {
            setTimeout(function () {
                sendCategorySort();
            }, 100);
        });

        function sendArticlesSort() {
            var list = '';
            $('#editarticles tbody tr:not(.dummy)').each(function () {
                list += list == '' ? '' : ',';
                list += $(this).find('td:nth-child(3)').html();
            });
            $.post('<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=artsort' , { ids: list }, function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            });
        }
        
        $(document).on('click', '.alteritemlanguages, .altertextlanguages', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('<%= LS.General.PathPrefix() %>configuration/HdConfigActions.aspx?action=' + $(this).attr('class') + '&type=' + $(this).attr('data-type') + '&id=' + $(this).attr('data-id'), 'Alter language data', function (data) {
                var data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                else {
                    if (element.attr('data-type') != 'autoclosemessage') {
                        var first = element.closest('tr').find('> td:first-child');
                        while (first.find('img').length > 0 || first.hasClass('dummy') || first.find('select').length > 0) {
                            first = first.next();
                        }
                        first.html(data.AddedRows[0][0]);
                        if (data.AddedRows[0][1] != '') {
                            first = first.next();
                            while (first.hasClass('dummy')) first = first.next();
                            first.html(data.AddedRows[0][1]);
                        }

                        if (element.attr('data-type') === 'kb' && element.attr('class') === 'altertextlanguages') {
                            element.closest('tr').find('td:nth-child(6)').html(data.AddedRows[0][2].split('|||')[0]);
                            element.closest('tr').find('td:nth-child(7)').html(data.AddedRows[0][2].split('|||')[1]);
                        }
                    }
                }
            });
        });
        
        $(document).on('click', '#editcategories input', function (e) {
            setTimeout(function() {
                $('#kbmenuli').load('<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebasePageActions.aspx?action=kbmenuli');
            }, 500);
            e.stopPropagation();
        });

        $(document).on('click', '#editarticles th', function () {
            setTimeout(function () { sendArticlesSort(); }, 1000);
        });

        $(document).on('click', '#showkbembeddedimages', function (e) {
            $('#kbattachmentstopcontainer').toggle(this.checked);
        });
    </script>

    <style type="text/css">
        
        .fixed {
            position: fixed; 
            z-index: 89;
        }
        
        .selectedrow {
            background-color: HighLight;
            color: HighLightText;
        } 
        #categorytitle {
            height: 25px;
            margin: 0px;       
            white-space: nowrap;
            padding: 0px;
        } 
        .tblscroll 
        {
            margin-top: 25px;
            height: 412px;
            width: 381px;
            overflow-y: scroll;
            overflow-x: hidden;
            float: left;        
            border-top: 1px solid #B6B6B6;
            border-bottom: 1px solid #B6B6B6;
            background-image: url("../../images/arrowup.png");
            background-repeat: no-repeat;
        }
        .tblscroll table 
        {
           border: none;       
           overflow: hidden;
           table-layout: fixed;           
        }      
        .tblscroll table th
        {
            border-top: 0px;
        }      
        
        .tblscroll table td
        {        
            overflow: hidden;
            text-overflow: ellipsis;
            white-space: nowrap;   
        }
        
        #categoryitems 
        {
            -moz-border-bottom-colors: none;
            -moz-border-left-colors: none;
            -moz-border-right-colors: none;
            -moz-border-top-colors: none;
            border-bottom-left-radius: 0;
            border-bottom-right-radius: 0;
            border-image: none;
            border-color: #B6B6B6;
            border-style: solid none;
            border-width: 1px medium;
            overflow-y: scroll;
            padding: 6px;
            background: none repeat scroll 0 0 transparent;
            display: block;
        }
        .colorpicker {
            z-index: 10000;
            position: absolute;
            left: 100px;
            top: 100px;
        }
        .kbcolor 
        {
            cursor: pointer;   
        }
        
        .jqte_editor
        {
            height: 300px;
            overflow-y: scroll;   
        }
        .jqte_editor img 
        {
            margin-right: 100%;   
        }
        .jqte_editor p 
        {
            width: 100%;
            float: left;
        }
        
        #kbconfigcontent 
        {
            margin-left: 5px;   
        }

        #kbattachmentstopcontainer {
            display: none;
        }

        #kbteampermissions tr:nth-child(2n) {
            background: none repeat scroll 0 0 #F0F0F0;
        }
    </style>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="helpdeskcontent" runat="Server">
<div id="kbconfigcontent">
    <div class="configbartop">Knowledgebase Setup</div>

    <div name="bkform" id="kbform">
        <table>
            <tr>
                <td><input type="checkbox" id="kbenabled" name="kbenabled" <% if (bool.Parse(kbsetup.Rows[0]["kbenabled"].ToString())) { %>checked="checked"<% } %>/></td>
                <td><label for="kbenabled">Enable knowledgebase usage</label></td>
            </tr>
        </table>
        <div id="onlyifkbenabled">
            <table>
                <tr>
                    <td><input type="checkbox" id="kbagentonly" name="kbagentonly" <% if (bool.Parse(kbsetup.Rows[0]["kbagentonly"].ToString())) { %>checked="checked"<% } %>/></td>
                    <td><label for="kbagentonly">Disable knowledgebase for regular users</label></td>
                </tr>
                <tr>
                    <td><input type="checkbox" id="showkbembeddedimages" name="showkbembeddedimages" <% if (bool.Parse(kbsetup.Rows[0]["showkbembeddedimages"].ToString())) { %>checked="checked"<% } %>/></td>
                    <td><label for="showkbembeddedimages">Show embedded images as attachments</label></td>
                    <td><img align="absbottom" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1Other attachments and images not in the article's text will always be shown."/></td>
                </tr>
            </table>
            <table id="kbattachmentstopcontainer">
                <tr>
                    <td>
                        <select id="kbattachmentstop" name="kbattachmentstop">
                            <option value="1" style="background-image: url(<%= LS.General.PathPrefix() %>images/document-hf-select.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Show attachments on top</option>
                            <option value="0" <% if (!(bool)kbsetup.Rows[0]["kbattachmentstop"]) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/document-hf-select-footer.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Show attachments at the bottom</option>
                        </select>
                    </td>
                </tr>
            </table>
            <table>
                <tr>
                    <td><label>Number of articles shown per category:</label></td>
                    <td>
                        <select id="maxkbarticles" name="maxkbarticles">
                            <% for (int i = 0; i < 16; i++) { %>
                               <option value="<%: i %>" <% if (i.ToString() == kbsetup.Rows[0]["maxkbarticles"].ToString()) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/cards.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%: i %></option>    
                            <% } %>
                        </select>
                    </td>
                    <td><img align="absbottom" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1Indicates how many articles are shown on the main page of the knowledgebase tab per category. If there are more articles than here stated then there will be a 'more...' link present."/></td>
                </tr>
                <tr>
                    <td><label for="kbsort">Sort articles on:</label></td>
                    <td>
                        <select id="kbsort" name="kbsort">
                               <option value="0" <% if ((int)kbsetup.Rows[0]["kbsort"] == 0) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_down.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Default</option>
                               <option value="1" <% if ((int)kbsetup.Rows[0]["kbsort"] == 1) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/sort_incr.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Alphabetically</option>
                               <option value="2" <% if ((int)kbsetup.Rows[0]["kbsort"] == 2) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/clock.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Creation date</option>
                               <option value="3" <% if ((int)kbsetup.Rows[0]["kbsort"] == 3) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/clock_yellow.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Last changed date</option>
                        </select>
                    </td>
                    <td><img align="absbottom" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1The articles can be sorted as follows: <ul><li><b>Default:</b> articles will be shown in the same order as shown on this page. You can alter this by clicking on the green arrows.</li><li><b>Alphabetically:</b> from A to Z.</li><li><b>Creation date:</b> newer articles will be shown on top.</li><li><b>Last changed date:</b> recently altered articles will be shown on top.</li></ul>"/></td>
                </tr>
            </table>
        </div>
    </div>
    <br/>

    <div class="configbar">Knowledgebase Categories</div>
    <span style="color: #3300FF; margin-top: 10px;">
        <img width="16" height="16" align="absbottom" src="<%= LS.General.PathPrefix() %>images/warning.gif">
        Other users will have to login again for their changed access rights to take effect.
    </span>
    <br/>
    <br class="clear"/>
    <div>
        <a href="<%= LS.General.PathPrefix() %>Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=addkbcategory" title="add category" class="btn AddForm" rel="editcategories"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add category</a>&nbsp; 
    </div>
    <div class="tblscroll">
        <table id="editcategories" width="355" cellspacing="0" cellpadding="0" class="configtable editabletable selectable" style="border-left: solid 1px #cccccc;">
            <thead>
                <tr>
                    <th width="16" ></th>
                    <th width="150" >Title</th>
                    <th width="0" class="dummy"></th>
                    <th width="30">Color</th>
                    <th width="75">User Access</th>
                    <th width="34" style="color: #eeeeee;">...........</th>
                    <th width="16" ></th>
                    <th width="16" ></th>
                </tr>
            </thead>
            <tbody>
                <% foreach (System.Collections.Generic.KeyValuePair<int, LS.Models.Helpdesk.KBCategory> category in kbcategories) { %>
                    <tr>
                        <td><img src="<%= LS.General.PathPrefix() %>images/cards.png" width="16" height="16"/></td>
                        <td class="required" axis="name"><%: category.Value.Name %></td>
                        <td class="dummy" axis="categoryid"><%: category.Value.KBCatergoryID %></td>
                        <td class="lock"><input style="width: 20px; background-color: <%: category.Value.Color %>; color: <%: category.Value.Color %>;" type="text" data-id="<%: category.Value.KBCatergoryID %>" class="kbcolor"/></td>
                        <td><input type="checkbox" title="useraccess" name="useraccess" <% if (category.Value.UserAccess) { %>checked="checked"<% } %>/></td>
                        <td class="lock">
                            <a href="#" class="down" style="float: left;"><img src="<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_down.png" width="16" height="16"/></a>
                            <a href="#" class="up" style="float: left;"><img src="<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_up.png" width="16" height="16"/></a>
                        </td>
                        <td class="lock"><a href="#" class="alteritemlanguages" data-type="kbcategory" data-id="<%: category.Value.KBCatergoryID %>"><img alt="lang" src="<%= LS.General.PathPrefix() %>images/translate.png" width="16" height="16"/></a></td>
                        <td style="text-align: center;"><a href="#" rel="delCat" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                    </tr>
                <% } %>
                    <tr class="dummy">
                        <td><img src="<%= LS.General.PathPrefix() %>images/cards.png" width="16" height="16"/></td>
                        <td class="required" axis="name"></td>
                        <td class="dummy" axis="categoryid"></td>
                        <td class="lock"></td>
                        <td></td>
                        <td class="lock">
                            <a href="#" class="down" style="float: left;"><img src="<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_down.png" width="16" height="16"/></a>
                            <a href="#" class="up" style="float: left;"><img src="<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_up.png" width="16" height="16"/></a>
                        </td>
                        <td class="lock"></td>
                        <td style="text-align: center;"><a href="#" rel="delCat" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                    </tr>

            </tbody>
        </table>
    </div>      
        
       
    <div id="categorydetails">
            <h3 id="categorytitle" style="font-weight: bold"></h3>
            <div id="categoryitems"></div>
    </div> 
</div>
</asp:Content>
