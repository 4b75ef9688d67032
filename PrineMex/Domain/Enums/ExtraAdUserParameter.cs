using System.ComponentModel;

namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Keys of the domain-wide extras that ActiveDirectory gathers once per batch and hands to
    /// each AdUser; the description is the dictionary key (SetLastLogonsForOu reads
    /// "domainControllers" by name).
    /// </summary>
    public enum ExtraAdUserParameter
    {
        [Description("domainControllers")]
        DomainControllers,
        [Description("allLastLogons")]
        AllLastLogons,
        [Description("minPwdAge")]
        MinPwdAge,
        [Description("maxPwdAge")]
        MaxPwdAge
    }
}
