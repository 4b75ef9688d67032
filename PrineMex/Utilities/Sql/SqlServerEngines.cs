/*
 * The values match the numbers that SERVERPROPERTY('EngineEdition') returns; 7 has no member, so
 * casting it gives an unnamed value.
 */
namespace PrineMex.Utilities.Sql
{
    /// <summary>
    /// SERVERPROPERTY('EngineEdition').
    /// </summary>
    public enum SqlServerEngines
    {
        Unknown = 0,
        Personal = 1,
        Standard = 2,
        Enterprise = 3,
        Express = 4,
        SqlDatabase = 5,
        SqlDataWarehouse = 6,
        ManagedInstance = 8
    }
}
