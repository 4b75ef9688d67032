namespace LS.Models
{
    /// <summary>A stored scanning credential as the scanning target forms offer it.</summary>
    public class Credential
    {
        public int CredId;
        public string CredName = "";
    }
}
