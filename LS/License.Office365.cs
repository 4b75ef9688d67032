using LS.Enums;

namespace LS
{
    public partial class License
    {
        /// <summary>Whether the license gives <paramref name="feature"/> (Microsoft 365 organizations: ODMT): a valid license gives every feature.</summary>
        public bool HasAccessToFeatures(FeatureType feature)
        {
            return HasAccessToFeatures();
        }
    }
}
