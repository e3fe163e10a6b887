using System.Xml.Serialization;

namespace XNXUniversalTransmitterDTM.Bo.DTMBO.Print
{
    /// <summary>
    /// A reference from a menu to a submenu, by the submenu's node path.
    /// </summary>
    public class MenuReferenceT
    {
        /// <summary>
        /// The submenu's node path.
        /// </summary>
        [XmlAttribute]
        public string NodePath { get; set; }
    }
}
