<%@ Page Language="C#" AutoEventWireup="false" EnableViewState="false" %>
<%@ import Namespace="LS" %>
<%@ import Namespace="LS.Controllers" %>

<script>
    $(document).ready(function() {
        toggleNextNotification();
    });


    $(document).on('click', '#dismissNotification', function () {
        var userId = <%: LS.User.Current().UserId %>;
        var notificationId = $(this).find('input').attr('value');
        var currentNotificationIndex = $(this).parent().find('.notificationIndex').first().text();
        var currentNotificationTotal = parseInt($('.totalCount').first().text().trim());

        $('.NotificationBar').show();
        $.post('<%= LS.General.PathPrefix() %>GlobalActions.aspx?action=deletenotification&id=' + notificationId + '&userid=' + userId, function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            } else
                showNextNotification(notificationId);
                $('#notification' + notificationId).remove();
            updateNextCounter(currentNotificationIndex, currentNotificationTotal);
            toggleNextNotification();
        });
    });

    $(document).on('click', '#nextNotification', function () {
        var notificationId = $(this).find('input').attr('value');
        showNextNotification(notificationId);
    });

    function updateNextCounter(notificationIndex, notificationTotal) {
        $('.totalCount').text(notificationTotal - 1);
        $.each($('.notificationIndex'),
            function() {
                var index = parseInt($(this).text());
                if (index >= notificationIndex) {
                    $(this).text(index - 1);
                }
            }); 
    }

    function showNextNotification(notificationId) {
        var amountOfNotifications = document.getElementById('notificationGroup').querySelectorAll('.NotificationBar');
        var dicIds = [];
        for (i = 0; i < amountOfNotifications.length; i++) {
            dicIds.unshift({ key: amountOfNotifications[i].id, value: (amountOfNotifications.length-1) - i });
        }
        $('.NotificationBar').hide();

        var result = dicIds.filter(function(element) {
            return element.key == 'notification'+ notificationId;
        });

        var index = result[0].value;
        if (index != amountOfNotifications.length - 1) {
            $('#' + dicIds[index+1].key).show();
        } else {
            $('#' + dicIds[0].key).show();
        }
    }

    function toggleNextNotification() {
        var amountOfNotifications = document.getElementById('notificationGroup').querySelectorAll('.NotificationBar');
        if (amountOfNotifications.length <= 1) {
            $("#nextNotification").hide();
        } else $("#nextNotification").show();
    }
</script>



<%
    var table = NotificationController.GetNotificationsByUser(LS.User.Current().UserId);
%>
<div id="notificationGroup">
   <% for (int i = 0; i < table.Rows.Count; i++)
      {
        var notificationContent = table.Rows[i]["Content"].ToString();
            if (notificationContent.Contains("<script") || notificationContent.Contains("</script>"))
            {
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(notificationContent);
                foreach (var script in doc.DocumentNode.Descendants("script").ToList())
                {
                    script.Remove();
                }
                notificationContent = doc.DocumentNode.OuterHtml;
            }
            if (notificationContent.Contains("<style") || notificationContent.Contains("</style>"))
            {
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(notificationContent);
                foreach (var script in doc.DocumentNode.Descendants("style").ToList())
                {
                    script.Remove();
                }
                notificationContent = doc.DocumentNode.OuterHtml;
            }
            
       %>
    <div id="notification<%: table.Rows[i]["NotificationId"] %>" class="NotificationBar">
            <table border="0" cellspacing="0" cellpadding="0" style="margin: auto; width: 900px; height: 100px; font-size: 16px;">
            <tr>
                <td style="width: 100%;">
                    <strong><%= notificationContent %></strong>
                </td>
                <td id="nextNotification">
                    <a style="font-family: Arial, sans-serif; font-size: 12px;"><span class='notificationIndex'><%: table.Rows.Count - i %></span> of <span class='totalCount'> <%: table.Rows.Count %> </span> &nbsp; > </a>
                    <input type="hidden" value="<%: table.Rows[i]["NotificationId"] %>" />
                </td>
                <td id="dismissNotification">
                    <a style="font-family: Arial, sans-serif; font-size: 12px;">Dismiss <img alt="" src="<%= General.PathPrefix() %>images/closesmall.png" align="absbottom" width="12" height="12"/></a>
                    <input type="hidden" value="<%: table.Rows[i]["NotificationId"] %>" />
                </td>
            </tr>
        </table> 
    </div>
    <%} %>
</div>
