namespace LS.Models
{
    /// <summary>One check that a scanning server must pass before it does a feature, with what its failure means.</summary>
    public partial class PrerequisiteObject
    {
        public int Number;
        public string Name = "";
        public string ErrorMessage = "";
        /// <summary>What the failure means while the server's service is down.</summary>
        public string AlternateErrorMessage = "";
    }
}
