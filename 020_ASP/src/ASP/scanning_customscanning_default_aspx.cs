namespace ASP {

    /// <summary>
    /// The precompiled class of ~/Scanning/CustomScanning/Default.aspx that this part's object factory names; the page
    /// itself is served from its markup (web/Scanning/CustomScanning/Default.aspx), whose generated class this one stands beside.
    /// </summary>
    public class scanning_customscanning_default_aspx : global::Scanning_CustomScanning_Default {
    }
}
