namespace LS.Enums
{
    /// <summary>Which of a Linux asset's software its software tab lists (softlinux.aspx?filter=): all, or one kind of package.</summary>
    public enum LinuxSoftwareFilterType
    {
        All = 0,
        Packages = 1,
        Snap = 2,
        Flatpak = 3,
        NonBundled = 4
    }
}
