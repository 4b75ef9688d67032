namespace LS.CustomControls
{
    /// <summary>The zoom slider of a location map in the left navigation; the map page's script drives it.</summary>
    public class NavigationZoomControl : NavigationLinkControl
    {
        public override string ToString()
        {
            return "<div class=\"navigation-zoom\">Zoom <a href=\"#\" id=\"restslider\">Reset</a><div id=\"slider-range\"></div><div id=\"sliderdata\"></div></div>";
        }
    }
}
