using System.Collections.Generic;
using System.Xml.Serialization;

namespace XNXUniversalTransmitterDTM.Bo.DTMBO
{
    /// <summary>
    /// The report definition the print job writes: its prints, each built from the device's menus.
    /// </summary>
    [XmlRoot("printSection")]
    public class Report
    {
        /// <summary>
        /// The prints of the report.
        /// </summary>
        [XmlElement("Print")]
        public List<Print.Print> Print { get; set; }
    }

    /// <summary>
    /// A group of a print, made from one menu: its items and the groups of its submenus.
    /// </summary>
    public class PrintGroup
    {
        /// <summary>
        /// The group's name.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The group's label.
        /// </summary>
        [XmlAttribute("label")]
        public string Label { get; set; }

        /// <summary>
        /// The items of the group.
        /// </summary>
        [XmlElement("PrintItem")]
        public List<PrintItem> PrintItem { get; set; }

        /// <summary>
        /// The groups of the submenus.
        /// </summary>
        [XmlElement("PrintGroup")]
        public List<PrintGroup> PrintGroups { get; set; }
    }

    /// <summary>
    /// An item of a print group: a parameter or grid by its node path, or a bit of a bit
    /// enumeration by its label and mask.
    /// </summary>
    public class PrintItem
    {
        /// <summary>
        /// The node path of the parameter, or the label of the bit.
        /// </summary>
        [XmlAttribute("nodePath")]
        public string NodePath { get; set; }

        /// <summary>
        /// The parameter's label.
        /// </summary>
        [XmlAttribute("label")]
        public string ParamterLabel { get; set; }

        /// <summary>
        /// The parameter's help text.
        /// </summary>
        [XmlAttribute("description")]
        public string ParamterDescription { get; set; }

        /// <summary>
        /// The printf format the value is shown with.
        /// </summary>
        [XmlAttribute("displayFormat")]
        public string DisplayFormat { get; set; }

        /// <summary>
        /// The mask of the bit.
        /// </summary>
        [XmlAttribute("bitEnumValue")]
        public int BitEnumValue { get; set; }
    }
}
