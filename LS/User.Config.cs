using System;

namespace LS
{
    public partial class User
    {
        /// <summary>
        /// The configuration tables' secret of this user's session (their data-ctsecret): ConfigTable.js adds it
        /// into the checksum of each row that it posts.
        /// </summary>
        public string ConfigTableSecret = Guid.NewGuid().ToString("N");
    }
}
