namespace LS.Enums
{
    /// <summary>The kind of an OT module's bus (tblOTBusConfig.Type): a backplane with slots, or a field bus of modules.</summary>
    public enum BusType
    {
        Backplane = 0,
        ControlNet = 1,
        DeviceNet = 2,
        BacNet = 3
    }
}
