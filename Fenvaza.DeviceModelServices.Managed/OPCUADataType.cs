/*
 * Identifies OPC UA built-in data types; the numbers 1 to 25 match the standard's built-in type
 * identifiers, with 0 for Undefined, and the enum is separate from ValueType.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public enum OPCUADataType
    {
        Undefined = 0,
        Boolean = 1,
        SByte = 2,
        Byte = 3,
        Int16 = 4,
        UInt16 = 5,
        Int32 = 6,
        UInt32 = 7,
        Int64 = 8,
        UInt64 = 9,
        Float = 10,
        Double = 11,
        String = 12,
        DateTime = 13,
        Guid = 14,
        ByteString = 15,
        XmlElement = 16,
        NodeId = 17,
        ExpandedNodeId = 18,
        StatusCode = 19,
        QualifiedName = 20,
        LocalizedText = 21,
        ExtensionObject = 22,
        DataValue = 23,
        Variant = 24,
        DiagnosticInfo = 25
    }

}
