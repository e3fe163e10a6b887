using System;
using System.Runtime.Serialization;
using uFDI.Infrastructure.Datatypes;

namespace uFDI.Infrastructure.DeviceAccess
{
    /// <summary>
    /// Attributes of a node that can be read.
    /// </summary>
    public enum AttributeType
    {
        /// <summary>The value (for a menu node its UID layout XML).</summary>
        Value,

        /// <summary>The label.</summary>
        Label,

        /// <summary>The help text.</summary>
        Description,

        /// <summary>The engineering unit (<see cref="EUInfo"/>).</summary>
        Unit,

        /// <summary>The engineering unit given by the unit relation (<see cref="EUInfo"/>).</summary>
        UnitRelationItem,

        /// <summary>The enumeration entries (<see cref="EnumValue"/> items).</summary>
        Enumeration,

        /// <summary>The enumeration entries (<see cref="EnumValue"/> items).</summary>
        EnumeratorValues,

        /// <summary>The valid ranges (<see cref="Range{T}"/> items).</summary>
        MinMax,

        /// <summary>The scaling item: the valid ranges as <see cref="MinMax"/> gives them.</summary>
        ScalingItem
    }

    /// <summary>
    /// Result codes of node accesses; the top bit marks a bad result.
    /// </summary>
    public enum StatusCode : uint
    {
        /// <summary>The access succeeded.</summary>
        Good = 0x00000000,

        /// <summary>The value was changed in the edit context and not yet committed.</summary>
        Modified = 0x40000000,

        /// <summary>The access failed.</summary>
        Bad = 0x80000000,

        /// <summary>The device did not answer or answered with an error.</summary>
        BadCommunicationError = 0x80050000,

        /// <summary>The node is not known.</summary>
        BadNodeIdUnknown = 0x80340000,

        /// <summary>The node has no such attribute.</summary>
        BadAttributeIdInvalid = 0x80350000,

        /// <summary>The node cannot be written.</summary>
        BadNotWritable = 0x803B0000,

        /// <summary>The value is outside the node's range.</summary>
        BadOutOfRange = 0x803C0000,

        /// <summary>The value does not fit the node's type.</summary>
        BadTypeMismatch = 0x80740000
    }

    /// <summary>
    /// Names a node of the device model by its path; online nodes are read from the device.
    /// </summary>
    [DataContract]
    public class NodeSpecifier
    {
        /// <summary>Creates an empty specifier.</summary>
        public NodeSpecifier()
        {
        }

        /// <summary>Names the node at <paramref name="nodePath"/>.</summary>
        public NodeSpecifier(string nodePath, bool useOnline)
        {
            NodePath = nodePath;
            UseOnline = useOnline;
        }

        /// <summary>Path of the node, e.g. "/device_root_menu/PV".</summary>
        [DataMember]
        public string NodePath { get; set; }

        /// <summary>True to access the device, false to access the stored data set.</summary>
        [DataMember]
        public bool UseOnline { get; set; }
    }

    /// <summary>An attribute of a node to read.</summary>
    [DataContract]
    public class ReadSpecifier
    {
        /// <summary>Creates an empty specifier.</summary>
        public ReadSpecifier()
        {
        }

        /// <summary>Reads <paramref name="attribute"/> of <paramref name="node"/>.</summary>
        public ReadSpecifier(NodeSpecifier node, AttributeType attribute)
        {
            Node = node;
            Attribute = attribute;
        }

        /// <summary>The node.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>The attribute.</summary>
        [DataMember]
        public AttributeType Attribute { get; set; }

        /// <summary>Identity of the variable given by the caller, carried unchanged.</summary>
        [DataMember]
        public string VariableIdentity { get; set; }
    }

    /// <summary>Result of reading one attribute.</summary>
    [DataContract]
    public class ReadResult
    {
        /// <summary>The node read.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }

        /// <summary>The value read; null when the read failed.</summary>
        [DataMember]
        public DataValue Value { get; set; }

        /// <summary>Text of the error, when asked for and the read failed.</summary>
        [DataMember]
        public string ErrorInfo { get; set; }
    }

    /// <summary>A value to write to a node.</summary>
    [DataContract]
    public class WriteSpecifier
    {
        /// <summary>Creates an empty specifier.</summary>
        public WriteSpecifier()
        {
        }

        /// <summary>Writes <paramref name="value"/> to <paramref name="node"/>.</summary>
        public WriteSpecifier(NodeSpecifier node, DataValue value)
        {
            Node = node;
            Value = value;
        }

        /// <summary>The node.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>The value.</summary>
        [DataMember]
        public DataValue Value { get; set; }
    }

    /// <summary>Result of writing one node.</summary>
    [DataContract]
    public class WriteResult
    {
        /// <summary>The node written.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }

        /// <summary>Text of the error, when asked for and the write failed.</summary>
        [DataMember]
        public string ErrorInfo { get; set; }
    }

    /// <summary>One child node found by browsing.</summary>
    [DataContract]
    public class BrowseResult
    {
        /// <summary>The child node.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>Label of the child.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Kind of node: "Menu", "Variable" or "Method".</summary>
        [DataMember]
        public string NodeClass { get; set; }
    }
}
