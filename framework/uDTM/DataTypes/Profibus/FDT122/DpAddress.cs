using System.Xml.Serialization;

namespace uDTM.DataTypes.Profibus.FDT122
{
    /// <summary>
    /// The place of a channel in the cyclic data: its first bit and its number of bits.
    /// </summary>
    public class DpAddress
    {
        /// <summary>
        /// The number of bits.
        /// </summary>
        [XmlAttribute("bitLength")]
        public uint BitLength { get; set; }

        /// <summary>
        /// The first bit.
        /// </summary>
        [XmlAttribute("bitPosition")]
        public uint BitPosition { get; set; }
    }
}
