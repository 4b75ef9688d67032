/*
 * Extends DataColumn with a check of whether its data type is one of the built-in numeric types.
 */
using System;
using System.Data;

namespace ExtensionMethods
{
    public static class DataColumnExtensions
    {
        /// <summary>True for a column of numbers (report tables align them right).</summary>
        public static bool IsNumeric(this DataColumn column)
        {
            // Only integer, floating-point and decimal type codes give true; Boolean, Char,
            // String, DateTime and Object give false.
            switch (Type.GetTypeCode(column.DataType))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32:
                case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
