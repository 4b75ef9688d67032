namespace LS.Enums
{
    /// <summary>What an OT module is (tblOTModule.ComponentType).</summary>
    public enum OtComponentType
    {
        Unknown = 0,
        Cpu = 1,
        Io = 2,
        Communication = 3,
        PowerSupply = 4,
        Other = 5
    }
}
