using System.Collections.Generic;
using System.Xml.Serialization;
using uDTM.DataTypes.Extensions;

namespace uDTM.DataTypes
{
    /// <summary>
    /// The parameter document a device DTM gives its frame: the device with its channel references
    /// and its bus master configuration data.
    /// </summary>
    [XmlRoot("DTMParameters")]
    public class DTMParameters
    {
        /// <summary>
        /// The device the parameters describe.
        /// </summary>
        [XmlElement("DtmDevice")]
        public DtmDevice DtmDevice { get; set; }

        /// <summary>
        /// Returns the XML text of the parameters.
        /// </summary>
        public override string ToString()
        {
            return this.ToXml();
        }
    }

    /// <summary>
    /// The device part of the parameter document.
    /// </summary>
    public class DtmDevice
    {
        /// <summary>
        /// The device's name.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The bus master configuration data as hex text.
        /// </summary>
        [XmlElement("BusMasterConfigurationData")]
        public string BusMasterConfigurationData { get; set; }

        /// <summary>
        /// The channels the device offers to the frame.
        /// </summary>
        [XmlElement("ChannelReferences")]
        public ChannelReferences ChannelReferences { get; set; }
    }

    /// <summary>
    /// The list of channel references of a device.
    /// </summary>
    public class ChannelReferences
    {
        /// <summary>
        /// One entry per channel.
        /// </summary>
        [XmlElement("ChannelReference")]
        public List<ChannelReference> ChannelReference { get; set; } = new List<ChannelReference>();
    }

    /// <summary>
    /// A reference to one channel by its id.
    /// </summary>
    public class ChannelReference
    {
        /// <summary>
        /// The id of the referenced channel.
        /// </summary>
        [XmlAttribute("idref")]
        public string Idref { get; set; }
    }
}
