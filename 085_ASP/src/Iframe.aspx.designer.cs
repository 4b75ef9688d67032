public partial class Widgets_iframe {
}
