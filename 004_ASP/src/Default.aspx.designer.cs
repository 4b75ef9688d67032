public partial class configuration_HelpdeskUsers_Default {
}
