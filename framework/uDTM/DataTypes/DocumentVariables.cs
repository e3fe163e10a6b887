using System.Collections.Generic;
using System.Xml.Serialization;

namespace uDTM.DataTypes
{
    /// <summary>
    /// A printed document or one group of it: a name, its variables and its child groups.
    /// </summary>
    [XmlRoot("DocumentVariables")]
    public class DocumentVariables
    {
        /// <summary>
        /// The title of the document or group.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Pictures shown with the document.
        /// </summary>
        [XmlElement("GraphicReference")]
        public List<GraphicReference> GraphicReference { get; set; }

        /// <summary>
        /// The variables of this group.
        /// </summary>
        [XmlElement("DocumentVariable")]
        public List<DocumentVariable> DocumentVariable { get; set; }

        /// <summary>
        /// The groups below this one.
        /// </summary>
        [XmlElement("DocumentVariables")]
        public List<DocumentVariables> ChildDocumentVariables { get; set; }
    }

    /// <summary>
    /// One printed variable: its label, description, displayed value, range, unit and status.
    /// </summary>
    public class DocumentVariable
    {
        /// <summary>
        /// The variable's label.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The variable's description.
        /// </summary>
        [XmlAttribute("descriptor")]
        public string Descriptor { get; set; }

        /// <summary>
        /// The value as it is shown.
        /// </summary>
        [XmlAttribute("display")]
        public string Display { get; set; }

        /// <summary>
        /// Whether the value could be read.
        /// </summary>
        [XmlAttribute("statusFlag")]
        public StatusFlag StatusFlag { get; set; }

        /// <summary>
        /// The valid ranges of the value.
        /// </summary>
        [XmlElement("Ranges")]
        public Ranges Ranges { get; set; }

        /// <summary>
        /// The unit of the value.
        /// </summary>
        [XmlElement("Unit")]
        public Unit Unit { get; set; }
    }

    /// <summary>
    /// The state of a printed value.
    /// </summary>
    public enum StatusFlag
    {
        /// <summary>The value was read.</summary>
        OK,
        /// <summary>The value was read and is good.</summary>
        Good,
        /// <summary>The value could not be read.</summary>
        Bad
    }

    /// <summary>
    /// A reference to a picture file.
    /// </summary>
    public class GraphicReference
    {
        /// <summary>
        /// The picture's file path.
        /// </summary>
        [XmlAttribute("path")]
        public string Path { get; set; }
    }

    /// <summary>
    /// The ranges of a value.
    /// </summary>
    public class Ranges
    {
        /// <summary>
        /// One entry per range.
        /// </summary>
        [XmlElement("Range")]
        public List<Range> Range { get; set; }
    }

    /// <summary>
    /// One range with its lower and upper bound.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// The lower bound.
        /// </summary>
        [XmlElement("LowerRange")]
        public RangeType LowerRange { get; set; }

        /// <summary>
        /// The upper bound.
        /// </summary>
        [XmlElement("UpperRange")]
        public RangeType UpperRange { get; set; }
    }

    /// <summary>
    /// A range bound.
    /// </summary>
    public class RangeType
    {
        /// <summary>
        /// The bound's number.
        /// </summary>
        [XmlElement("NumberData")]
        public NumberData NumberData { get; set; }
    }

    /// <summary>
    /// A number as text.
    /// </summary>
    public class NumberData
    {
        /// <summary>
        /// The number's text.
        /// </summary>
        [XmlAttribute("number")]
        public string Number { get; set; }
    }

    /// <summary>
    /// The unit of a value, given as an enumerator entry.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// The enumerator variable that names the unit.
        /// </summary>
        [XmlElement("EnumeratorVariable")]
        public EnumeratorVariable EnumeratorVariable { get; set; }
    }

    /// <summary>
    /// An enumerator variable.
    /// </summary>
    public class EnumeratorVariable
    {
        /// <summary>
        /// The variable with its selected entry.
        /// </summary>
        [XmlElement("Variable")]
        public FdtVariable Variable { get; set; }
    }

    /// <summary>
    /// A variable holding one enumerator entry.
    /// </summary>
    public class FdtVariable
    {
        /// <summary>
        /// The selected entry.
        /// </summary>
        [XmlElement("EnumeratorEntry")]
        public EnumeratorEntry EnumeratorEntry { get; set; }
    }

    /// <summary>
    /// One enumerator entry: its index and its text.
    /// </summary>
    public class EnumeratorEntry
    {
        /// <summary>
        /// The entry's text.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The entry's index.
        /// </summary>
        [XmlAttribute("index")]
        public uint Index { get; set; }
    }

    /// <summary>
    /// Whether a DTM works on the device (online) or on its stored data set (offline).
    /// </summary>
    public enum OperationMode
    {
        /// <summary>The stored data set.</summary>
        Offline,
        /// <summary>The device.</summary>
        Online
    }
}
