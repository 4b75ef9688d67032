namespace LS.Models
{
    /// <summary>A step of the first-run wizard: its number in the wizard's navigation, its title and the page that holds it.</summary>
    public class FirstRunPage
    {
        public int ItemNumber;
        public string Name;
        public string Page;
    }
}
