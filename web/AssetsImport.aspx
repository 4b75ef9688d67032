<%@ Page Title="" Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeBehind="AssetsImport.aspx.cs" Inherits="AssetsImport" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server">
    <title>Import Assets | Ralvorix</title>
    <link rel="stylesheet" type="text/css" href="<%= LS.General.PathPrefix() %>css/Navigation.css.aspx?<%: LS.General.GetWebversion(false) %>" />
    <script type="text/javascript">

        $(document).ready(function () {

            

            $(window).scroll(function () {
                $('.menuleft').css({ 'left': 0 - $(this).scrollLeft() });
            });
            $(window).resize(function () {
                $('.assetImportResults').height($(window).height()-210);
            });
            $('.assetImportResults').height($(window).height()- 210);
            var valid = false;
            // checks if the selected file is a csv, then sends to form to upload it
            $('.FileImportAssets').change(function (e) {

                $('.TextbrowseOverlap').val($('.FileImportAssets').val());
                var value = $(".FileImportAssets").val();
                if (value != '') {

                    e.preventDefault();
                    $('.TextbrowseOverlap').val('');
                    $('#msgImportAssets').html('<img src="<%= LS.General.PathPrefix() %>img/spinnerSmall.gif" alt="please wait..."/>');

                    var str = $('.FileImportAssets').val().toUpperCase();
                    suffix = ".CSV";
                    if (!(str.indexOf(suffix, str.length - suffix.length) !== -1)) {

                        $('.FileImportAssets').val('');
                        $('#msgImportAssets').html('<span style="color:red;">Only .csv files!</span>');
                    }
                    else {
                        $("#serverform").submit();
                    }
                    $('.assetImportResults').html('');
                }
            });

            // gives the button placed over the browse button the same hover effects as the other buttons, when hovering the browse button
            $('.FileImportAssets').mouseenter(function () {
                $('#ButtonBrowseOverlap').css({ '-moz-transition': 'background-position 0.1s linear 0s', 'transition': 'background-position 0.1s linear 0s', '-webkit-transition': 'background-position 0.1s linear 0s', 'background-position': '0 -15px' });
            });

            $('.FileImportAssets').mouseleave(function () {
                $('#ButtonBrowseOverlap').css({ '-moz-transition': 'none', 'transition': 'background-position 0.1s linear 0s', '-webkit-transition': 'none', 'background-position': 'inherit' });
            });
            
            // if the rows of the csv file already got validated, then request the import to try and add them
            // otherwise first request the validation of the rows
            $('#btnImportAssets').click(function importAssets(e) {
                e.preventDefault();
                $('.assetImportResults').html('<img src="<%= LS.General.PathPrefix() %>img/spinnerLarge.gif" alt="please wait..."/>');

                if (valid) {
                    $.get('<%= LS.General.PathPrefix() %>Configuration/DatabaseOptions/Options.aspx?action=assetimports&type=import', '', function (data) {
                        $('.TextbrowseOverlap').val('');
                        $('.assetImportResults').html('<span style="color:' + (data.indexOf('Everything imported.') >= 0 ? 'blue' : 'red') + ';">' + data + '</span>');
                        valid = false;
                    });
                }

                else {
                    $.get('<%= LS.General.PathPrefix() %>Configuration/DatabaseOptions/Options.aspx?action=assetimports&type=validate', '', function (data) {

                        if (data.indexOf('Everything checked out.') >= 0) {

                            $.get('<%= LS.General.PathPrefix() %>Configuration/DatabaseOptions/Options.aspx?action=assetimports&type=import', '', function (data) {

                                if (data.indexOf('Everything imported.') >= 0) {
                                    $('.TextbrowseOverlap').val('');
                                    $('.assetImportResults').html('<span style="color:blue;">Everything imported.</span>');
                                    valid = false;
                                } else {
                                    $('.assetImportResults').html('<span style="color: red;">' + data + '</span>');
                                    valid = false;
                                }
                            });
                        } else {
                            $('.assetImportResults').html('<span style="color: red;">' + data + '</span>');
                            valid = false;
                        }
                    });
                }

                $('.TextbrowseOverlap').val('');
            });

            // requests the validation of the rows of the csv (previously put in a session object), and tells the user whether it is correctly filled in
            $('#btnValidateImportAssets').click(function validate(e) {
                e.preventDefault();

                $('.assetImportResults').html('<img src="<%= LS.General.PathPrefix() %>img/spinnerLarge.gif" alt="please wait..."/>');

                $.get('<%= LS.General.PathPrefix() %>Configuration/DatabaseOptions/Options.aspx?action=assetimports&type=validate', '', function (data) {
                    if (data.indexOf('Everything checked out.') >= 0) {
                        $('.assetImportResults').html('<span style="color:green;">Everything checked out.</span>');
                        valid = true;
                    } else {
                        $('.assetImportResults').html('<span style="color: red;">' + data + '</span>');
                        valid = false;
                        $('.TextbrowseOverlap').val('');
                    }
                });
            });
        });

        $(document).on('click', '.TextbrowseOverlap ', function () {
            $('.FileImportAssets').trigger('click');
        });
    </script>
     
     
<style type="text/css">     
    .menuleft {
        width: 130px;
        position: fixed;          
        height:100%;
		border-right: 1px solid #B6B6B6;  
		z-index: 5; 
		background-color: white;   
			    
    }
        
    .menuleft td.stippel {
        padding-left: 2px;
    } 
        
    .menuleft td.configheader {   
        padding: 0px;
        font-size: 13px;
        height: 28px;
        padding-left: 5px;
    } 
        
    .configbar 
        {
            
        width: 900%;
        position: fixed;
        background-image: url("<%= LS.General.PathPrefix() %>images/topbar.png");
        background-repeat: repeat-x;
        border-bottom: 1px solid #B6B6B6;
        border-left: 1px solid #B6B6B6;
        border-right: 1px solid #B6B6B6;
        color: #333333;
        font-size: 12px;
        font-weight: bold;
        height: 16px;
        padding: 6px 5px;
        text-align: left;
        margin: 0px;
        margin-left: <%: LS.General.GetNavigationLeftWidth() + 10 %>px;
        float: left;
        z-index: 15;
        margin-top: -1px;
    }     
        
    #frmImportAssets 
    {
        position: fixed;
        margin-top: 45px;
        width: 100%;
        clear: both;
        margin-left: <%: LS.General.GetNavigationLeftWidth() + 35 %>px;
    }
    .FileImportAssets {
        opacity: 0;
        z-index: 2;
    }
    .assetImportResults {
        float: left;
        width: 90%;
        overflow-y: scroll;
        border: 1px solid #B6B6B6;
        max-width: 835px;
    }
    
    .assetImportResults span {
        float: left;
        width: 100%;
    }
    #ButtonBrowseOverlap {
        position: absolute;
        left: <%: LS.General.GetNavigationLeftWidth() - 80 %>px;
        top: -2px;
        width: 70px;
        background-color: #E6E6E6;
        color: #333333;
    }
    
    #uploadImportAssets {
        width: 450px;
        float: left;
        position: relative;
        height: 40px;
    }

    .TextbrowseOverlap {
        cursor: pointer;
    }
    .FileImportAssets {
        width: 100px;
    }
</style>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">

    <div id="navigationLeft">
        <%= new LS.CustomControls.NavigationFrameControl
            {
                Text = "Basic actions",
                Permission = LS.Enums.Permission.DiscoveryScan,
                Links = new LS.CustomControls.NavigationLinkControl[]
                {
                    new LS.CustomControls.NavigationLinkControl { Image = "addtab.png", Text = "New asset", Link = LS.General.PathPrefix() + "editasset.aspx?new=1" },
                    new LS.CustomControls.NavigationLinkControl { Image = "addloc.png", Text = "New location", Link = LS.General.PathPrefix() + "Map.aspx?new=1" },
                    new LS.CustomControls.NavigationLinkControl { CssClass = "active", Image = "runreport.png", Text = "Import assets", Link = LS.General.PathPrefix() + "AssetsImport.aspx" }
                }
            } %>
    </div>
    
    <div class="configbar">Import Assets <a href="https://community.vendor.example/t5/managing-assets/importing-assets/ta-p/64312" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        
        <div id="frmImportAssets">

            <div id="uploadImportAssets">
                <asp:TextBox ID="TextbrowseOverlap" runat="server" size="24" class="TextbrowseOverlap stylish" style="width: 160px;" ReadOnly="true"></asp:TextBox>
                <input id="ButtonBrowseOverlap" title="<%= LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", LS.Tr.TranslationEncoding.Html) %>." type="button" value="Browse" class="btn infoIcon"/>
                <input id="FileImportAssets" runat="server" type="file" size="25" class="btn FileImportAssets stylish" accept="application/csv" />      
                <label id="msgImportAssets" style="margin-left: 20px;"></label>
            </div>
            
            <a href="#" style="height: 16px;" id="btnValidateImportAssets" class="btn" value="Validate Import">Validate Import</a>
            &nbsp;
            <a href="#" id="btnImportAssets" class="btn" value="Import Assets"><img src="configuration/../images/runreport.png" width="16" height="16" align="absbottom" />&nbsp;Import Assets</a>
            <br/><br/>
            <a href="<%= LS.General.PathPrefix() %>templates/ImportAssets.xlsx?<%: LS.General.GetWebversion(false) %>" target="_blank"><img alt="" src="<%= LS.General.PathPrefix() %>images/page_excel.png" align="absmiddle"/>&nbsp;Download import template</a>
            &nbsp;
            <img align="absmiddle" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1&lt;b&gt;After editing, save as:&lt;/b&gt; CSV (Comma delimited) (*.csv)&lt;br/&gt;&lt;b&gt;Rows with only 'OScode', 'Assettype' and 'State' will be ignored.&lt;/b&gt;&lt;br/&gt;&lt;b&gt;Date format needs to be the same as the current user's.&lt;/b&gt;"/>
            <br /><br />
            <div id="assetImportResults" runat="server" class="assetImportResults"></div>
       

        </div>


</asp:Content>
