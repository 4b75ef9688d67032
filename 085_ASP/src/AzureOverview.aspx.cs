/*
 * Renders a dashboard widget: first a block of client-side jQuery handlers, then a server-built
 * form holding a hidden settings panel and the widget body. OnInit builds the button and form in
 * code. The form's content comes from RenderWidgetForm through a render delegate, so Render fixes
 * the order as script first and form second. The body shows a feature error, an empty message or
 * the display items, depending on the cached license and DisplayPrintItems. Element IDs carry
 * TabControlID as a suffix so several copies of the widget on one page stay apart.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ralvorix;
using System.Web.Profile;
using LS;
using LS.Controllers;
using LS.Enums;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.SessionState;

public partial class Widgets_AzureOverview: LS.BaseControl
{
    protected Button save;
    protected HtmlForm widgetForm;

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e)
    {
        // The controls must exist before base.OnInit raises Init, which is why InitializeComponent
        // runs first.
        InitializeComponent();
        base.OnInit(e);
    }

    /// <summary>
    /// View state is off, and the save button is a child of widgetForm so it posts with the form;
    /// SetRenderMethodDelegate makes the form call RenderWidgetForm instead of rendering its
    /// children, so save appears only where RenderWidgetForm renders it.
    /// </summary>
    private void InitializeComponent()
    {
        EnableViewState = false;

        save = new Button();
        save.ApplyStyleSheetSkin(this);
        save.CssClass = "widgetssavebutton";
        save.ID = "save";
        save.Text = "Save Settings";

        widgetForm = new HtmlForm();
        widgetForm.ID = "widgetForm";
        widgetForm.Target = "frmwidget";
        widgetForm.Controls.Add(save);
        widgetForm.SetRenderMethodDelegate(RenderWidgetForm);
        Controls.Add(widgetForm);
    }
    #endregion

	protected void Page_PreRender(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
	} 

    protected override void Render(HtmlTextWriter writer)
    {
        // Each handler is removed with off before being bound with on against document, so
        // reloading the widget does not stack duplicate handlers, and delegation also reaches
        // markup inserted later. A collapseRegion click reads its own flag and applies the
        // opposite state to itself and every collapseRegion nested under the same parent. The
        // toggleAll link relies on jQuery reading data-expanded="true" as boolean true.
        writer.Write(@"

<script type=""text/javascript"">
    $(document).off('click', '#azureContainer" + TabControlID + @" .collapseRegion');
    $(document).on('click', '#azureContainer" + TabControlID + @" .collapseRegion', function (e) {
        var collapsed = $(this).data('collapsed') == true;
        $(this).parent().find('.collapseRegion').each(function () {
            if (collapsed) {
                $(this).parent().find('> div').show();
                $(this).data('collapsed', false);
                $(this).attr('src', '" + LS.General.PathPrefix() + @"images/collapse.gif');
            } else {
                $(this).parent().find('> div').hide();
                $(this).data('collapsed', true);
                $(this).attr('src', '" + LS.General.PathPrefix() + @"images/expand.gif');
            }
        });
    });

    $(document).off('click', '#toggleAll" + TabControlID + @"');
    $(document).on('click', '#toggleAll" + TabControlID + @"', function (e) {
        e.preventDefault();
        var parent = $(this).parent();
        if ($(this).data(""expanded"") == true) {
            parent.find('.SubscriptionsContainer div').hide();
            $(this).data(""expanded"", false);
            parent.find('.collapseRegion').data('collapsed', true).attr('src', '" + LS.General.PathPrefix() + @"images/expand.gif');
            $(this).html('Show all');
        } else {
            parent.find('.SubscriptionsContainer div').show();
            $(this).data(""expanded"", true);
            parent.find('.collapseRegion').data('collapsed', false).attr('src', '" + LS.General.PathPrefix() + @"images/collapse.gif');
            $(this).html('Hide all');
        }
    });

    $(document).off('click', '.showCheckbox');
    $(document).on('click', '.showCheckbox', function (e) {
        var isChecked = $(this).prop('checked');
        $(this).parent().find(""div.itemBlock .showCheckbox"").each(function() {
            if (isChecked) {
                $(this).prop('checked', true).removeAttr('disabled');
            } else {
                $(this).prop('checked', false).attr('disabled', 'disabled');
            }
        });
    });

    
</script>

");
        widgetForm.RenderControl(writer);
        writer.Write("\n");
    }

    private void RenderWidgetForm(HtmlTextWriter writer, Control container)
    {
        // The settings panel starts hidden; a stored height of 0 is shown as auto and 250 as 250
        // in the input.
        writer.Write(@"
    <div class=""editpanel"" style=""display: none; padding: 4px;"" id=""editPanel" + TabControlID + @""">
        <div>
            ");
        Response.Write(WidgetBuilder.RenderConfigurationPrintItems(ConfigPrintItems, 0, false));
        writer.Write(@"
        </div>
        <div style=""margin-top: 10px;"">
            <input type=""checkbox"" name=""defaultexpanded"" " + (Settings.DefaultExpanded ? @"checked=""checked""" : "") + @" id=""defaultexpanded" + TabControlID + @""" style=""vertical-align: middle""/>
            <label for=""defaultexpanded" + TabControlID + @""" style=""vertical-align: middle"">Expanded by default</label>
        </div>
        <div  style=""margin-top: 5px;"">
            <label for=""height" + TabControlID + @""" style=""margin-left: 4px;"">Height:</label>
            <input id=""height" + TabControlID + @""" name=""height"" value=""" + HttpUtility.HtmlEncode(Settings.Height == 0 ? "auto" : Settings.Height.ToString()) + @""" style=""width: 50px;"" class=""stylish""/>&nbsp;(auto/px)
        </div>
        <br/>
        ");
        save.RenderControl(writer);
        // The container applies the same height rule as CSS: 0 gives height: auto, 250 gives
        // height: 250px, and overflow: auto scrolls content that does not fit.
        writer.Write(@"
    </div>



     <div style=""margin-top: 5px; margin-left: 5px; overflow: auto; height: " + HttpUtility.HtmlEncode(Settings.Height == 0 ? "auto" : Settings.Height + "px") + @";"" id=""azureContainer" + TabControlID + @""">
            ");

        // The license is cast straight from the cache, and data is shown only when it grants
        // feature access; otherwise FeatureError.aspx is executed in place with the widget's
        // feature number.
        LS.License license = (LS.License)CacheController.GetFromCache(CacheItem.License);
        if (!license.HasAccessToFeatures())
        {
            Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 20);
        }
        else if (DisplayPrintItems.Count == 0)
        {
            writer.Write(@"
                    There is nothing to show. 
            ");
        }
        else
        {
            // The link's data-expanded value and its label both follow Settings.DefaultExpanded,
            // so the first click flips them together, for example from true with Hide all to false
            // with Show all.
            writer.Write(@"
                <a href=""#"" id=""toggleAll" + TabControlID + @""" style=""float: right; margin-right: 10px;"" data-expanded=""" + (Settings.DefaultExpanded ? "true" : "false") + @""">
                    " + (Settings.DefaultExpanded ? "Hide all" : "Show all") + @"
                </a>
             
                ");
            Response.Write(WidgetBuilder.RenderDisplayPrintItems(DisplayPrintItems, 0));
        }

        writer.Write(@"
     </div>
");
    }
}
