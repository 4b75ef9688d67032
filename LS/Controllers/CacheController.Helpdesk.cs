/*
 * Turns a cache kind, an attribute and a textual id into one display string for a helpdesk user,
 * ticket type, state, priority or team. The id is parsed first. The matching controller then looks
 * up the item. The attribute picks a colour, an icon path, a user field or the name translated
 * into the given language. An unparsable id or an unknown item gives an empty string, and a kind
 * outside these groups throws.
 */
using System;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers
{
    public static partial class CacheController
    {
        /// <summary>
        /// A value of a helpdesk item by its kind and id: a user's name, user name or domain, a ticket type's, state's,
        /// priority's or team's name, colour or icon (under the web root); empty where there is no such item.
        /// </summary>
        public static string GetItemFromCache(CacheItem item, TranslationAttribute attribute, string id, Language? language = null)
        {
            // The id comes as text. An id such as "abc", "" or null fails the parse and yields ""
            // before any lookup.
            int key;
            if (!int.TryParse(id, out key)) return "";
            switch (item)
            {
                case CacheItem.User:
                    Client client = ClientController.GetCachedClient(key);
                    if (client == null) return "";
                    // UserName gives Username and UserDomain gives Userdomain. Every other
                    // attribute falls back to the display name.
                    return attribute == TranslationAttribute.UserName ? client.Username : attribute == TranslationAttribute.UserDomain ? client.Userdomain : client.Name;
                case CacheItem.TicketType:
                case CacheItem.TicketTypes:
                case CacheItem.HelpdeskTicketTypes:
                    TicketType type = TicketTypeController.GetCachedTicketType(key);
                    if (type == null) return "";
                    // Icon, Icon64 and IconUrl all give the same relative path. An icon "bug.png"
                    // becomes "helpdesk/icons/bug.png". Other attributes give the name in the
                    // requested language.
                    return attribute == TranslationAttribute.Color ? type.Color
                        : attribute == TranslationAttribute.Icon || attribute == TranslationAttribute.Icon64 || attribute == TranslationAttribute.IconUrl ? "helpdesk/icons/" + type.Icon
                        : type.GetNameTranslation(language);
                case CacheItem.State:
                case CacheItem.TicketState:
                case CacheItem.TicketStates:
                case CacheItem.HelpdeskTicketStates:
                    State state;
                    // States and teams are looked up with TryGetValue in a whole dictionary, while
                    // users, types and priorities come from single-item getters that return null.
                    if (!StateController.GetCachedStates().TryGetValue(key, out state)) return "";
                    return attribute == TranslationAttribute.Color ? state.Color : state.GetNameTranslation(language);
                case CacheItem.TicketPriority:
                    Priority priority = PriorityController.GetCachedPriority(key);
                    if (priority == null) return "";
                    return attribute == TranslationAttribute.Color ? priority.Color : priority.GetNameTranslation(language);
                case CacheItem.Team:
                case CacheItem.Teams:
                    Team team;
                    if (!TeamController.GetClonedCachedTeams().TryGetValue(key, out team)) return "";
                    return attribute == TranslationAttribute.Color ? team.Color : team.GetNameTranslation(language);
                default:
                    // Reached for any CacheItem not listed in the cases above, so adding a new
                    // helpdesk kind needs a case here.
                    throw new ArgumentException("No helpdesk item of the kind " + item);
            }
        }
    }
}
