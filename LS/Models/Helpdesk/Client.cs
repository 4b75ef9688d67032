namespace LS.Models.Helpdesk
{
    /// <summary>A user as the helpdesk shows him (htblusers).</summary>
    public class Client
    {
        public int ClientID { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Userdomain { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string Address { get; set; }
        public string Info { get; set; }
        public string Fax { get; set; }
        /// <summary>The file of the user's picture (htblusers.img).</summary>
        public string Image { get; set; }

        /// <summary>A copy that a page may change without changing the cached user.</summary>
        public Client Clone()
        {
            return (Client)MemberwiseClone();
        }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
