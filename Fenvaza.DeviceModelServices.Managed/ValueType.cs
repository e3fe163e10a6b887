/*
 * Value kinds numbered 0 to 18, where Byte rather than Empty is 0, so a default ValueType field
 * reads as Byte. Inside these namespaces the name binds to this enum, not to System.ValueType.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public enum ValueType
    {
        Byte = 0,
        Empty = 1,
        Int = 2,
        UInt = 3,
        Long = 4,
        ULong = 5,
        Float = 6,
        Double = 7,
        Boolean = 8,
        String = 9,
        Image= 10,
        Binary = 11,
        DateTime = 12,
        TimeSpan = 13,
        EUInfo = 14,
        Array = 15,
        Range = 16,
        EnumValues = 17,
        VariableDataType = 18,
    }
}
