namespace uFdiUIP.Profibus
{

    #region "Using Directives"

    using uFdiUIP.Core.Configuration;

    #endregion

    /// <summary>
    /// This class is used to define the block definition.
    /// </summary>
    public class BlockDefinition : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets slot attribute
        /// </summary>
        [ConfigXMLField("slot")]
        public byte Slot { get; set; }

        /// <summary>
        /// Gets or sets index attribute
        /// </summary>
        [ConfigXMLField("index")]
        public byte Index { get; set; }
    }
}
