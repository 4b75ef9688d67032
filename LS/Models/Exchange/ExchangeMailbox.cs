/*
 * Holds a mailbox's stored values as auto-properties; the flags and creation time are nullable, so
 * a missing value stays distinct from false.
 */
using System;
using System.Collections.Generic;

namespace LS.Models.Exchange
{
    /// <summary>A mailbox of an Exchange server (tblExchangeMailbox); its e-mail addresses are kept comma separated.</summary>
    public class ExchangeMailbox
    {
        public string DisplayName { get; set; }
        public string Alias { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add the split addresses without a null check.
        /// </summary>
        public List<string> Addresses { get; set; } = new List<string>();
        public string RecipientType { get; set; }
        public string RecipientTypeDetails { get; set; }
        public bool? IsMailboxEnabled { get; set; }
        public bool? UMEnabled { get; set; }
        public bool? OWAEnabled { get; set; }
        public bool? ActiveSyncEnabled { get; set; }
        public DateTime? WhenMailboxCreated { get; set; }
    }
}
