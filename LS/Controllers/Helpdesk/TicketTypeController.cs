/*
 * Reads the ticket types, sorted by name, into a dictionary keyed by type id, and makes
 * HTML-encoded copies for pages. The single-type lookup reuses the full listing, so every lookup
 * reads the whole table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The ticket types (htbltickettypes), as the database holds them.</summary>
    public static class TicketTypeController
    {
        public static Dictionary<int, TicketType> GetClonedCachedTicketTypes()
        {
            // SELECT * hands all columns to Read, which picks the ones it needs by name, so a
            // missing column throws.
            return DB.ExecuteDataset("SELECT * FROM htbltickettypes ORDER BY typename").Rows.Cast<DataRow>().Select(Read)
                .ToDictionary(type => type.TicketTypeID);
        }

        public static TicketType GetCachedTicketType(int ticketTypeId)
        {
            TicketType type;
            GetClonedCachedTicketTypes().TryGetValue(ticketTypeId, out type);
            return type;
        }

        /// <summary>A copy of the type whose texts are HTML-encoded, for a page's script.</summary>
        public static TicketType EncodeTicketType(TicketType type)
        {
            // A null type throws here. Only Name, Icon and Color are encoded on the object Clone
            // returns; every other field is left as Clone set it.
            TicketType encoded = type.Clone();
            encoded.Name = HttpUtility.HtmlEncode(type.Name);
            encoded.Icon = HttpUtility.HtmlEncode(type.Icon);
            encoded.Color = HttpUtility.HtmlEncode(type.Color);
            return encoded;
        }

        private static TicketType Read(DataRow row)
        {
            // The integer and bool columns are converted without NULL checks, so a NULL in any of
            // them throws; the text columns turn NULL into an empty string.
            return new TicketType
            {
                TicketTypeID = Convert.ToInt32(row["tickettypeid"]),
                Name = row["typename"].ToString(),
                Icon = row["icon"].ToString(),
                Color = row["color"].ToString(),
                Enabled = Convert.ToBoolean(row["enabled"]),
                ReplacementID = Convert.ToInt32(row["replacementid"]),
                Initialdescription = Convert.ToInt32(row["initialdescription"]),
                Initialpriority = Convert.ToBoolean(row["initialpriority"]),
                Addccusers = Convert.ToBoolean(row["addccusers"]),
                Extraticketoptions = Convert.ToInt32(row["extraticketoptions"])
            };
        }
    }
}
