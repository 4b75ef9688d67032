/*
 * Reads one binary registry value over WMI's StdRegProv on the machine of OmsWMI, with the stored
 * Options, and answers null when there is no connection, the call fails or one of the listed
 * errors is thrown.
 */
using System;
using System.Management;
using PrineMex.Utilities;

namespace PrineMex.Domain.Wmi
{
    public partial class AssetWmiInfo
    {
        /// <summary>
        /// A binary registry value of the asset (StdRegProv's GetBinaryValue on the machine of its
        /// scope); null where the value or the connection is missing.
        /// </summary>
        public byte[] GetBinaryValue(RegHive hive, string keyName, string valueName)
        {
            if (OmsWMI == null)
            {
                return null;
            }

            try
            {
                // Unlike OpenRegistry, this builds its own class and parameters for each call and
                // leaves Objregistry and the shared parameter fields as they are.
                var scope = new ManagementScope(@"\\" + OmsWMI.Path.Server + @"\root\default", Options);
                using (var registry = new ManagementClass(scope, new ManagementPath("StdRegProv"), null))
                using (ManagementBaseObject input = registry.GetMethodParameters("GetBinaryValue"))
                {
                    // StdRegProv takes the hive as an unsigned number, so the enum is cast.
                    input["hDefKey"] = (uint)hive;
                    input["sSubKeyName"] = keyName;
                    input["sValueName"] = valueName;
                    using (ManagementBaseObject output = registry.InvokeMethod("GetBinaryValue", input, null))
                    {
                        // Only a ReturnValue of 0 counts as success, and only then is uValue read
                        // as a byte array.
                        return Convert.ToUInt32(output?["ReturnValue"]) == 0 ? output["uValue"] as byte[] : null;
                    }
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is UnauthorizedAccessException || ex is System.Runtime.InteropServices.COMException || ex is NotImplementedException || ex is PlatformNotSupportedException)
            {
                // Exception types other than the listed ones still reach the caller.
                return null;
            }
        }
    }
}
