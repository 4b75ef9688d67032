namespace LS.Models.HubLink
{
    /// <summary>Where a discovery hub's link with this installation stands: asked for, or approved (and so active).</summary>
    public enum HubLinkStatus
    {
        PENDING = 0,
        APPROVED = 1,
        Active = APPROVED
    }
}
