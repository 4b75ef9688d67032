using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Enums;
using LS.Models;

using DocumentationTools;

using Ralvorix.Data.Cached.Translations;
using Ralvorix.DOM;

public partial class ViewPage : LS.NoViewStatePage
{
    #region Fields

    public int NumberOfWidgets;

    public int tabID;

    public string Loadertext;

    public bool isGlobal;

    public DateTime? LastScan;

    public int TemplateID = 1;

    protected HtmlGenericControl Div1;

    protected HtmlGenericControl body;

    protected RadioButtonList template;

    protected DataList listDiv;

    protected HtmlGenericControl pageHeader;

    protected HtmlGenericControl mainWidgets;

    #endregion
}
