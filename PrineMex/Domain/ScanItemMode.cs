namespace PrineMex.Domain
{
    public enum ScanItemMode
    {
        None,
        Interval,
        /// <summary>Scanned by the service (1), also with the AD import (3).</summary>
        Normal = 1,
        NormalAndADImport = 3
    }
}
