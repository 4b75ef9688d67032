<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="configuration_MainPage_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server">
    <title>Main Page | Configuration</title>
    <style type="text/css">
    </style>
    <script type="text/javascript">
        $(document).ready(function() {
            $("#navigationLeft a#hdmainpage").addClass("active");
            window.tables = MakeConfigtablesArray(".configtable", "MainPageActions.aspx");
        });

        $(document).on('change', '.newstypechange', function () {
            var icon = "error2.gif";
            switch ($(this).val()) {
                case "1":
                    icon = "bugsmall.gif";
                    break;
                case "4":
                    icon = "evinformation.png";
                    break;
                case "5":
                    icon = "blank.png";
                    break;
            }
            $(this).parent().prev().find('img').attr('src', '<%= LS.General.PathPrefix() %>images/' + icon);
        });

        $(document).on('click', '.editnews', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('<%= LS.General.PathPrefix() %>configuration/MainPage/MainPageActions.aspx?action=editnews&id=' +
                element.attr('rel'), 'Edit News: ' + (element.parent().prev().prev().prev().text()) , function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    element.parent().parent().effect('highlight', 500);
                }
            });
        });

        $(document).on('click', '.editreport', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('<%= LS.General.PathPrefix() %>configuration/MainPage/MainPageActions.aspx?action=editreport&id=' + element.attr('rel'), 'Edit report: ' + element.parent().prev().prev().prev().html(), function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    element.parent().prev().prev().html(data.AddedRows[0][0]);
                    element.parent().parent().effect('highlight', 500);
                }
            });
        });

        $(document).on('click', '#tblnews .up', function (e) {
            e.preventDefault();
            var element = $(this).parent().parent();
            var previous = element.prevAll().not('.dummy').first();
            if (previous != undefined && (previous.hasClass('odd') || previous.hasClass('even'))) {
                var thisclass = element.attr('class');
                element.attr('class', previous.attr('class'));
                previous.attr('class', thisclass);
                element.after(previous);
                element.effect("highlight", 2000);
                element.next().effect("highlight", 2000);
                sendNewsSort();
            }
        });

        $(document).on('click', '#tblnews .down', function (e) {
            e.preventDefault();
            var element = $(this).parent().parent();
            var next = element.nextAll().not('.dummy').first();
            if (next != undefined && (next.hasClass('odd') || next.hasClass('even'))) {
                var thisclass = element.attr('class');
                element.attr('class', next.attr('class'));
                next.attr('class', thisclass);
                element.before(next);
                element.effect("highlight", 2000);
                element.prev().effect("highlight", 2000);
                sendNewsSort();
            }
        });

        function sendNewsSort() {
            var list = '';
            $('#tblnews tbody tr:not(.dummy)').each(function () {
                list += list == '' ? '' : ',';
                list += $(this).find('td:nth-child(3)').html();
            });
            $.post('<%= LS.General.PathPrefix() %>configuration/MainPage/MainPageActions.aspx?action=newssort', { ids: list }, function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            });
        }

        $(document).on('click', '#tblnews thead th', function (e) {
            if ($('#tblnews tbody tr.dummy').index() != $('#tblnews tbody tr').length - 2) {
                $('#tblnews tbody tr:last-child').after($('#tblnews tbody tr.dummy'));
            }
            sendNewsSort();
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">News</div>
    <a href="<%= LS.General.PathPrefix() %>configuration/MainPage/MainPageActions.aspx?action=addnews" rel="tblnews" class="btn AddForm" title="Add news"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;Add news</a>
    <img align="absmiddle" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1News is displayed on the main helpdesk page and in the news widget for agents. This can for example be used to inform users of a network problem, to prevent unnecessary tickets."/>
    <br class="clear"/>
    <br/>
    <table class="configtable" style="margin: 5px 0px 5px 0px;" id="tblnews" data-ctsecret="<%: LS.User.Current().ConfigTableSecret %>">
        <thead>
            <th width="16">&nbsp;</th>
            <th>Type</th>
            <th class="dummy"></th>
            <th>Description</th>
            <th style="min-width: 35px;">&nbsp;</th>
            <th>Enabled</th>
            <th width="16">&nbsp;</th>
            <th width="16">&nbsp;</th>
            <th width="16">&nbsp;</th>
        </thead>
        <tbody>
            <%
                string icon;
                foreach (System.Data.DataRow row in dtNews.Rows)
                {
                    icon = "error2.gif";
                    switch (row["type"].ToString())
                    {
                        case "1":
                            icon = "bugsmall.gif";
                            break;
                        case "4":
                            icon = "evinformation.png";
                            break;
                        case "5":
                            icon = "blank.png";
                            break;
                    }
            %>
                <tr>
                    <td><img alt="" src="<%= LS.General.PathPrefix() %>images/<%: icon %>" width="16" height="16"/></td>
                    <td>
                        <select class="newstypechange" title="type">
                            <option value="1" <% if (row["type"].ToString() == "1") { %>selected="selected"<% } %>>Error</option>
                            <option value="2" <% if (row["type"].ToString() == "2") { %>selected="selected"<% } %>>Warning</option>
                            <option value="4" <% if (row["type"].ToString() == "4") { %>selected="selected"<% } %>>Information</option>
                            <option value="5" <% if (row["type"].ToString() == "5") { %>selected="selected"<% } %>>Other</option>
                        </select>
                    </td>
                    <td class="dummy lock" axis="newsid"><%: row["newsid"] %></td>
                    <td axis="description"><%: row["description"] %></td>
                    <td class="lock">
                        <a href="#" class="down" style="float: left;"><img src="<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_down.png" width="16" height="16"/></a>
                        <a href="#" class="up" style="float: left;"><img src="<%= LS.General.PathPrefix() %>img/ContextMenu/arrow_up.png" width="16" height="16"/></a>
                    </td>
                    <td><input type="checkbox" name="newsenabling" title="newsenabling" <% if (bool.Parse(row["enabled"].ToString())) { %>checked="checked"<% } %>/></td>
                    <td class="lock"><a href="#" class="editnews" rel="<%: row["newsid"] %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/edit.png" width="16" height="16"/></a></td>
                    <td class="lock"><a href="#" class="altertextlanguages" data-type="news" data-id="<%: row["newsid"] %>"><img alt="lang" src="<%= LS.General.PathPrefix() %>images/translate.png" width="16" height="16"/></a></td>
                    <td class="lock" style="text-align: center;"><a href="<%= LS.General.PathPrefix() %>configuration/MainPage/MainPageActions.aspx?action=deletenews" rel="deletenews" class="table-action-deletelink"><img alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>  
            <% } %>
            <tr class="dummy">
                <td></td>
                <td></td>
                <td class="dummy lock" axis="newsid"></td>
                <td axis="description"></td>
                <td class="lock"></td>
                <td></td>
                <td class="lock" style="text-align: center;"></td>
                <td class="lock"></td>
                <td class="lock" style="text-align: center;"><a href="<%= LS.General.PathPrefix() %>configuration/MainPage/MainPageActions.aspx?action=deletenews" rel="deletenews" class="table-action-deletelink"><img alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
            </tr>
        </tbody>
    </table>
    <br class="clear" />
</asp:Content>
