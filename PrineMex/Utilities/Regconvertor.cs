using System;

namespace PrineMex.Utilities
{
    public static class Regconvertor
    {
        /// <summary>
        /// The hive of a root key's name as the web console stores it (HKEY_LOCAL_MACHINE ...);
        /// a name that is none of them is taken as HKEY_LOCAL_MACHINE.
        /// </summary>
        public static RegHive ConvertRoot(string rootKey)
        {
            return Enum.TryParse(rootKey?.Trim(), true, out RegHive hive) && rootKey.Trim().StartsWith("HKEY_", StringComparison.OrdinalIgnoreCase) ? hive : RegHive.HKEY_LOCAL_MACHINE;
        }
    }
}
