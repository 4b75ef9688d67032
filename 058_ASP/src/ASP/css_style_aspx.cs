namespace ASP
{
    /// <summary>
    /// The compiled class of ~/css/style.aspx, the product's own stylesheet, which the helpdesk master's batch
    /// names in its object factory and which the first commit doesn't hold (neither class nor markup): a page
    /// that writes nothing.
    /// </summary>
    public class css_style_aspx : System.Web.UI.Page
    {
    }
}
