namespace uFdiUIP.Core.Configuration
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Ordered child elements of a configuration element.
    /// </summary>
    [Serializable]
    public class ConfigurationElementCollection : ObservableCollection<IConfigurationElement>
    {
    }

    /// <summary>
    /// Read-only view of the child elements of a configuration element.
    /// </summary>
    public class ReadOnlyObservableConfigurationElementCollection : ReadOnlyObservableCollection<IConfigurationElement>
    {
        /// <summary>
        /// Creates a read-only view of the given children.
        /// </summary>
        /// <param name="children">the children</param>
        public ReadOnlyObservableConfigurationElementCollection(ConfigurationElementCollection children) : base(children)
        {
        }
    }
}
