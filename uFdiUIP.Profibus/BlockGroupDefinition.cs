namespace uFdiUIP.Profibus
{
    #region Using Directives

    using uFdiUIP.Core.Configuration;

    #endregion Using Directives

    /// <summary>
    /// This class is used to define the BlockGroupDefinition.
    /// </summary>
    public class BlockGroupDefinition : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets MonitorInterval
        /// </summary>
        [ConfigXMLField("monitorInterval")]
        public int MonitorInterval { get; set; }
    }
}
