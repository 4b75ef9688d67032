<%@ Page Language="C#" Inherits="hdconfig_HdConfigActions" EnableViewState="false" ResponseEncoding="utf-8" EnableEventValidation="false" ValidateRequest="false" MasterPageFile="" %>

<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>
<%@ Import Namespace="LS.Models" %>
<%@ Import Namespace="LS.Controllers" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="System.Linq" %>

<% if (!IsPostBack)
   { %> 
<style type="text/css">
    #alteritemlanguagesfrm input, #altertextlanguagesfrm input {
        width: 300px;
    }
</style>
<% } %>

<% if (!IsPostBack && Request["action"] == "alteritemlanguages")
   { %>
    <script type="text/javascript">
        $(document).off('click', '.closependingtag');
        $(document).on('click', '.closependingtag', function (e) {
            e.preventDefault();
            $(this).parent().find('textarea').val($(this).parent().find('textarea').val() + $(this).html());
        });

        $(document).off('change', '#alteritemlanguagesfrm #languages');
        $(document).on('change', '#alteritemlanguagesfrm #languages', function (e) {
            $('#alteritemlanguagesfrm #itemlanguagestbl tbody tr').hide();
            $('#alteritemlanguagesfrm #itemlanguagestbl tbody tr#trlang' + $(this).val()).show();
        });
    </script>
    <form runat="server" id="alteritemlanguagesfrm" method="post" enctype="multipart/form-data" class="frmConfigPopup">
        <% if (cols.Count > 1 && (cols[1] == "Text" || cols[1] == "First message") || (cols.Count > 2 && (cols[2] == "Text" || cols[2] == "Second message"))){ %>
        <table style="margin-bottom: 7px; border-bottom: solid 2px #ccc; width: 900px;">
            <tr>
                <td><label style="width: 67px;">Language:</label></td>
                <td>
                    <select id="languages">
                        <% foreach (var lang in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.EnabledLanguages)).Where(x => x.Value.Enabled))
                           { %>
                            <option value="<%:lang.Key%>"><%:lang.Value.Name%></option>
                        <% } %>
                    </select>
                </td>
                <td width="100%"></td>
            </tr>
        </table> 
        <% } %>
        <table cellpadding="2" cellspacing="2" id="itemlanguagestbl">
            <thead>
                <tr>
                    <% if ( Request["type"] == null || Request["type"] != "autoclosemessage"){ %>
                        <th></th>
                    <% } %>
                    <% if (cols[0] != "dummy")
                       { %>
                        <th><%: cols[0] %></th>
                    <% } %>
                    <% if (cols.Count > 1)
                       { %>
                        <th><%: cols[1] %></th>
                    <% } %>
                    <% if (cols.Count > 2)
                       { %>
                        <th><%: cols[2] %></th>
                    <% } %>
                </tr>
            </thead>
            <tbody>
            <% int extra = 0;%>
            <% foreach (var lang in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.EnabledLanguages)).Where(x => x.Value.Enabled))
               { %>
                <tr id="trlang<%:lang.Key%>" <% if (extra > 1){%>style="display: none;"<%}%>>
                    <% if (cols[0] != "dummy")
                       { %>
                        <td><label for="lang<%:lang.Key%>"><%: lang.Value.Name %>&nbsp;</label></td>
                        <td>
                            <input type="text" id="lang<%:lang.Key%>" name="lang<%:lang.Key%>" value="<%: (langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][0] : "" %>"/>
                        </td>
                    <% } %>
                    <% if (cols.Count > 1)
                       { %>
                        <td>
                            <% if (cols[1] == "Text" || cols[1] == "First message")
                               { %>
                                <% extra++; %>
                                    <textarea rows="10" cols="50" style="resize: none;" class="text" id="lang<%:lang.Key%>x" name="lang<%:lang.Key%>x"><%: (langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][1] : "" %></textarea>
                                    <% if (Request["type"] == "autoclosemessage"){ %>
                                        <br />Add tag:&nbsp;<a href="" class="closependingtag" title="Time until close pending">[closependingtime]</a>&nbsp;<a href="" class="closependingtag" title="Time until closed">[closetime]</a>
                                    <% } %>
                            <% } else { %>
                                <input type="text" id="lang<%:lang.Key%>x" name="lang<%:lang.Key%>x" value="<%: (langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][1] : "" %>"/>
                            <% } %>  
                        </td>
                        <% if (cols.Count > 2)
                        {%>
                            <td>
                                <% if (cols[2] == "Text" || cols[2] == "Second message")
                                   { %>
                                    <% extra++; %>
                                        <textarea rows="10" cols="50" style="resize: none;" class="text" id="lang<%:lang.Key%>xx" name="lang<%:lang.Key%>xx"><%: (langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][2] : "" %></textarea>
                                        <% if (Request["type"] == "autoclosemessage"){ %>
                                            <br />Add tag:&nbsp;<a href="" class="closependingtag" title="Time until close pending">[closependingtime]</a>&nbsp;<a href="" class="closependingtag" title="Time until closed">[closetime]</a>
                                        <% } %>
                                <% } else { %>
                                        <input type="text" id="lang<%:lang.Key%>xx" name="lang<%:lang.Key%>xx" value="<%: (langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][2] : "" %>"/>
                                <% } %> 
                            </td>
                        <% } %>
                    <% } %>
                </tr>
            <% } %>
            </tbody>
        </table>
        <input type="hidden" id="id" name="id" value="<%:Request["id"]%>"/>
        <input type="hidden" id="type" name="type" value="<%:Request["type"]%>"/>
    </form>    
<% } 
   else if (!IsPostBack && Request["action"] == "altertextlanguages")
   { %>
<style type="text/css">
    .cleditorPopup 
    {
        z-index: 101;   
    }
</style>
    <script type="text/javascript">
        var xxx = 'x';
        $(document).ready(function () {
            xxx = 'x';
            <% if (cols.Count > 2) { %>xxx = 'xx';<% } %>
            <% if (Request["type"] == "kb"){ %>
                $('.difflangtables textarea').each(function() {
                    var areatext = $('<div/>', { html: $(this).text() });
                    areatext.find('img').each(function () {
                        if ($(this).attr('src').substring(0, 4) == 'cid:') $(this).attr('src', '../../knowledgebase/kbfiles/' + $(this).attr('src').substring(4));
                    });
                    $(this).text(areatext.html());
                });
            <% } %>
            <% foreach (var lang in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.EnabledLanguages)).Where(x => x.Value.Enabled))
               {
                   if (lang.Key != 1)
                   { %>
                    $('#item<%:lang.Key%> tr').each(function() {
                        var index = $(this).index();
                        if ($(this).find('input').length != 0) {
                            if ($(this).find('input').val() == '') {
                                $(this).find('input').val($('#item1 tr:nth-child(' + (index + 1) + ') input').val());
                            }
                        }
                        else if ($(this).find('textarea').length != 0) {
                            if ($(this).find('textarea').html() == '') {
                                $(this).find('textarea').text($('#item1 tr:nth-child(' + (index + 1) + ') textarea').text());
                            }
                        }
                    });
                <% }
               } %>
            
            SetEditor(1);
        });
        
        function SetEditor(nr) {
            if ($('#altertextlanguagesfrm .cleditorMain').length != 0) {
                var editor = $('#altertextlanguagesfrm .cleditorMain').find('textarea.text').cleditor()[0];
                editor.$area.insertBefore(editor.$main); 
                editor.$area.removeData("cleditor");
                editor.$main.remove();
            }
            $('#altertextlanguagesfrm .difflangtables').hide();
            $('#item' + nr).show();

            <% if (Request["type"] != "emailtemplatein"){ %>
                $('#altertextlanguagesfrm #lang' + nr + xxx).cleditor(cleditorOptions(890, 400));
                $('#altertextlanguagesfrm .cleditorMain').css('position', 'relative').append('<div id="dropzone" style="position: absolute; left: 0px; top: 25px; width: 875px; height: 177px; z-index: 3;"></div>');
                $('#altertextlanguagesfrm .cleditorMain iframe').css({ 'z-index': '2', 'position': 'absolute' });
                $('#altertextlanguagesfrm .cleditorMain').attr('id', 'dropeditor');
                $(document).off('click', '#altertextlanguagesfrm #dropzone');
                $(document).on('click', '#altertextlanguagesfrm #dropzone', function (e) {
                    $('#altertextlanguagesfrm #lang' + nr + xxx).cleditor()[0].focus();
                    $(this).css('z-index', '1');
                });
                $('#altertextlanguagesfrm #lang' + nr + xxx).cleditor()[0].blurred(function () { $('#altertextlanguagesfrm #dropzone').css('z-index', '3'); });
                DragUpload('dropeditor', function (e, file) {
                    if (file.type.indexOf('image') > -1) {
                        $('#altertextlanguagesfrm #lang' + nr + xxx).val($('#altertextlanguagesfrm #lang' + nr + xxx).val() + '<span><img style="max-width: 950px;" src="' + this.result + '" alt="' + file.name + '"/></span>');
                        $('#altertextlanguagesfrm #lang' + nr + xxx).cleditor()[0].updateFrame();
                        $('#altertextlanguagesfrm #lang' + nr + xxx).cleditor()[0].focus();
                    }
                });
                $('#altertextlanguagesfrm #dropeditor textarea').css({ 'position': 'absolute', 'z-index': '2' });
                $('#altertextlanguagesfrm #dropeditor').resizable({ handles: 's', resize: function () { $('#altertextlanguagesfrm #dropeditor iframe, #altertextlanguagesfrm #dropeditor #dropzone, #altertextlanguagesfrm #dropeditor textarea').css('height', $('#altertextlanguagesfrm #dropeditor').height() - 27 + 'px'); } });
            <% } %>
        }

        $(document).off('change', '#languages');
        $(document).on('change', '#languages', function () {
            SetEditor($(this).val());
        });
    </script>

    <form runat="server" id="altertextlanguagesfrm" method="post" enctype="multipart/form-data" class="frmConfigPopup" >
        <table style="margin-bottom: 7px; border-bottom: solid 2px #ccc; width: 900px;">
            <tr>
                <td><label style="width: 67px;">Language:</label></td>
                <td>
                    <select id="languages">
                        <% foreach (var lang in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.EnabledLanguages)).Where(x => x.Value.Enabled))
                           { %>
                            <option value="<%:lang.Key%>"><%:lang.Value.Name%></option>
                        <% } %>
                    </select>
                </td>
                <td width="100%"></td>
            </tr>
        </table>
        <% if (Request["type"] == "kb")
           { %>
        <table>
            <% KBArticle article = KBArticleController.GetCachedArticle(int.Parse(Request["id"]));
               Client creator = ClientController.GetCachedClient(article.CreatedBy);
               if(creator != null){%>
            <tr>
                <td><label>Created:</label></td>
                <td>
                
                    <%:(((creator.Name == "" ? "" : creator.Name) ))%>&nbsp;(<%= (article.Added.ToString(LS.User.Current().DateTimeFormat))%>)
                </td>
            </tr>
            <% } %>
            <% if (article.Added.CompareTo(article.Altered) != 0 && article.Altered != Utils.FixDbNull<DateTime>(null))
               { %>
            <tr>
                <td><label>Last altered:</label></td>
                <td>
                    <% Client lastAlter = ClientController.GetCachedClient(article.AlteredBy);
                    %><%:(((lastAlter == null || lastAlter.Name == "" ? "" : lastAlter.Name) ))%>&nbsp;(<%= (article.Altered.ToString(LS.User.Current().DateTimeFormat))%>)
                </td>
            </tr>  
            <% } %>
        </table>
        <% } %>
        <% foreach (var lang in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.EnabledLanguages)).Where(x => x.Value.Enabled))
           { %>
            <table cellpadding="1" cellspacing="1" id="item<%:lang.Key%>" style="display: none;" class="difflangtables">
                <tr <% if(Request["type"] == "emailtemplatein") { %>style="display: none;"<% } %>>
                    <td valign="top"><label for="lang<%:lang.Key%>"><%: cols[0] %>:</label></td>
                    <td>
                        <input type="text" style="width: 500px;" id="lang<%:lang.Key%>" name="lang<%:lang.Key%>" value="<%: (Request["type"] == "kb") ? KBArticleController.GetCachedArticle(int.Parse(Request["id"])).GetNameTranslation((Language)lang.Key) : ((langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][0] : "") %>"/>
                    </td>
                </tr>
                <% if (cols.Count > 2)
                   { %>
                    <tr>
                        <td valign="top"><label for="lang<%:lang.Key%>"><%: cols[1] %>:</label></td>
                        <td>
                            <input style="width: 500px;" type="text" id="lang<%:lang.Key%>x" maxlength="250" name="lang<%:lang.Key%>x" value="<%: (langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][1] : "" %>"/>
                        </td>
                    </tr>
                <% } %>
                <tr>
                    <td valign="top"><label><%: cols[cols.Count - 1] %>:</label></td>
                    <td style="width: 900px;">
                        <textarea rows="10" cols="170" style="resize: none;" class="text" id="lang<%: lang.Key %>x<%: cols.Count > 2 ? "x" : "" %>" name="lang<%: lang.Key %>x<%: cols.Count > 2 ? "x" : "" %>"><%: (Request["type"] == "kb") ? KBArticleController.GetCachedArticle(int.Parse(Request["id"])).GetMessageTranslation((Language)lang.Key) : ((langdata.ContainsKey(lang.Key)) ? langdata[lang.Key][cols.Count - 1] : "") %></textarea>
                    </td>
                </tr>
            </table>
        <% } %>
        <input type="hidden" id="id" name="id" value="<%:Request["id"]%>"/>
        <input type="hidden" id="type" name="type" value="<%:Request["type"]%>"/>
    </form> 
<% } %>
