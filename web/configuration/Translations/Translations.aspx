<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeBehind="Translations.aspx.cs" Inherits="configuration_Translations_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>Translations | Configuration</title>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#translations").addClass("active");
            window.tables = MakeConfigtablesArray("#languagestable", "<%= LS.General.PathPrefix() %>configuration/Translations/TranslationsActions.aspx");
        });

        $(document).on('change', '.defaultlanguage', function () {
            $.post('<%= LS.General.PathPrefix() %>configuration/Translations/TranslationsActions.aspx?action=setdefaultlanguage', { id: $(this).val() }, function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                else location.reload();
            });
        });
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Languages</div>
    <div class="content">
        <table class="configtable" id="languagestable">
            <thead>
                <tr><th>Language</th><th>Enabled</th><th>Default</th></tr>
            </thead>
            <tbody>
            <% foreach (var language in Languages) { %>
                <tr id="<%: language.Key %>">
                    <td class="lock"><%: language.Value.Name %></td>
                    <td><input type="checkbox" title="enabled" <% if (language.Value.Enabled) { %>checked="checked" <% } %><% if (language.Key == DefaultLanguageId) { %>disabled="disabled" <% } %>/></td>
                    <td class="lock"><input type="radio" name="defaultlanguage" class="defaultlanguage" value="<%: language.Key %>" <% if (language.Key == DefaultLanguageId) { %>checked="checked" <% } %>/></td>
                </tr>
            <% } %>
            </tbody>
        </table>
    </div>
</asp:Content>
