namespace LS.Models
{
    /// <summary>A message shown to the user once after logging in (MainMaster/LoginPopup.aspx); its title is the dialog's.</summary>
    public class LoginPopup
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
