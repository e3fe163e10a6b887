namespace uFdiUIP.Core.Util
{
    using System;

    /// <summary>
    /// Helpers for the data-access (DPI) layer.
    /// </summary>
    public static class DPIUtility
    {
        /// <summary>
        /// Gets the .NET type that holds values of the given device data type.
        /// </summary>
        /// <param name="dataType">device data type name as in the configuration</param>
        /// <returns>the type, or null for an unknown name</returns>
        public static Type GetDataType(this string dataType)
        {
            switch (dataType)
            {
                case "Bit":
                case "Bool":
                    return typeof(bool);
                case "UInt8":
                case "Byte":
                    return typeof(byte);
                case "Int8":
                    return typeof(sbyte);
                case "Int16":
                    return typeof(short);
                case "UInt16":
                    return typeof(ushort);
                case "Int24":
                case "Int32":
                    return typeof(int);
                case "UInt24":
                case "UInt32":
                    return typeof(uint);
                case "Float":
                    return typeof(float);
                case "Double":
                    return typeof(double);
                case "Date":
                case "Time":
                case "TimeValue":
                    return typeof(DateTime);
                case "Packed":
                case "String":
                case "HexDecimal":
                    return typeof(string);
                default:
                    return null;
            }
        }
    }
}
