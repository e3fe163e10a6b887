namespace uFdiUIP.Profibus
{
    using System.Runtime.Serialization;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.DataValues;

    /// <summary>
    /// fdi caching information is specific for specific protocol hence this data is
    /// expected to be defined by the respective protocol wise stack
    /// </summary>
    [DataContract]
    public class ProfibusCacheParameter : CacheParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfibusCacheParameter"/> class.
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        /// <param name="slot">Device slot </param>
        public ProfibusCacheParameter(string name, DataValue value, byte slot) : base(name, value)
        {
            // The slot is kept alongside the name and value so a cached parameter can be matched
            // to its device slot; it is a required data member, so a serialized instance without
            // it fails to deserialize.
            this.Slot = slot;
        }

        /// <summary>
        /// Gets or sets Slot information of the device
        /// </summary>
        [DataMember(IsRequired = true)]
        public byte Slot { get; set; }
    }
}
