using System.Collections.Generic;
using System.Xml.Serialization;
using uDTM.DataTypes.Extensions;
using uDTM.DataTypes.Profibus.FDT122;

namespace uDTM.DataTypes.Profibus
{
    /// <summary>
    /// The channel configuration of a PROFIBUS device: the channel type and its channels.
    /// </summary>
    [XmlRoot("FDT")]
    public class ProfibusChannelConfigurations
    {
        /// <summary>
        /// The type shared by the channels.
        /// </summary>
        [XmlElement("FDTChannelType")]
        public FDTChannelType FDTChannelType { get; set; }

        /// <summary>
        /// The channels.
        /// </summary>
        [XmlElement("FDTChannel")]
        public List<ProfibusChannel> FDTChannel { get; set; } = new List<ProfibusChannel>();

        /// <summary>
        /// Reads a configuration from its XML text; null when the text is not one.
        /// </summary>
        public static ProfibusChannelConfigurations Deserialize(string xml)
        {
            return Serializer<ProfibusChannelConfigurations>.Deserialize(xml);
        }

        /// <summary>
        /// Writes a configuration as XML text.
        /// </summary>
        public static string Serialize(ProfibusChannelConfigurations configurations)
        {
            return configurations.ToXml();
        }
    }

    /// <summary>
    /// The channel type of a PROFIBUS device's channels.
    /// </summary>
    public class FDTChannelType
    {
    }

    /// <summary>
    /// One channel: its id, its tag ("slot name index"), its direction and its place in the cyclic data.
    /// </summary>
    public class ProfibusChannel
    {
        /// <summary>
        /// The channel's id.
        /// </summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// The channel's tag: the slot, the name and the module index, separated by spaces.
        /// </summary>
        [XmlAttribute("tag")]
        public string Tag { get; set; }

        /// <summary>
        /// Whether the channel is an input or an output.
        /// </summary>
        [XmlAttribute("signalType")]
        public SignalTypeEnum SignalType { get; set; }

        /// <summary>
        /// The channel's bits in the cyclic data.
        /// </summary>
        [XmlElement("DpAddress")]
        public DpAddress DpAddress { get; set; }
    }

    /// <summary>
    /// The direction of a channel.
    /// </summary>
    public enum SignalTypeEnum
    {
        /// <summary>Data from the device.</summary>
        Input,
        /// <summary>Data to the device.</summary>
        Output
    }
}
