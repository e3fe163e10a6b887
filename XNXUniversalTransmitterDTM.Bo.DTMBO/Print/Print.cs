using System.Collections.Generic;
using System.Xml.Serialization;

namespace XNXUniversalTransmitterDTM.Bo.DTMBO.Print
{
    /// <summary>
    /// One print of the report: the groups made from the root menus of one edit context, and the
    /// function call it answers.
    /// </summary>
    public class Print
    {
        /// <summary>
        /// The groups of the print, one per root menu.
        /// </summary>
        [XmlElement("PrintGroup")]
        public List<PrintGroup> PrintGroup { get; set; }

        /// <summary>
        /// The function call the print answers.
        /// </summary>
        [XmlAttribute("id")]
        public int ID { get; set; }

        /// <summary>
        /// Whether the id is written.
        /// </summary>
        [XmlIgnore]
        public bool IDSpecified { get; set; }

        /// <summary>
        /// The print's name.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The print's label.
        /// </summary>
        [XmlAttribute("label")]
        public string Label { get; set; }
    }
}
