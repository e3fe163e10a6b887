namespace uFdiUIP.Core.DataAccess
{
    using System;
    using uFdiUIP.Core.Common;
    using uFdiUIP.Core.Configuration;
    using uFdiUIP.Core.Log;

    /// <summary>
    /// The device's variables, read from the variableSection of the configuration file.
    /// </summary>
    public class FDADeviceConfiguration : Configuration
    {
        /// <summary>
        /// Name of the section holding the variable definitions.
        /// </summary>
        private const string VARIABLE_SECTION = "variableSection";

        /// <summary>
        /// Creates an empty device configuration.
        /// </summary>
        /// <param name="typeLoader">resolves the type names of the configuration</param>
        /// <param name="logger">logger</param>
        public FDADeviceConfiguration(ITypeLoader typeLoader, ILogger logger) : base(typeLoader, logger)
        {
        }

        /// <summary>
        /// Gets the definition of the named variable.
        /// </summary>
        /// <param name="name">variable name</param>
        /// <returns>the definition, or null when the variable is not defined</returns>
        public VariableDefinition GetVariableDefinition(string name)
        {
            return GetSection(VARIABLE_SECTION)?.GetElement(name) as VariableDefinition;
        }
    }

    /// <summary>
    /// Definition of a device variable: data type, length, scaling and caching.
    /// </summary>
    [Serializable]
    public class VariableDefinition : ConfigurationElement
    {
        /// <summary>Gets or sets the data type name.</summary>
        [ConfigXMLField("dataType")]
        public string DataType { get; set; }

        /// <summary>Gets or sets the length in bytes.</summary>
        [ConfigXMLField("length")]
        public int Length { get; set; }

        /// <summary>Gets or sets the scaling factor.</summary>
        [ConfigXMLField("scalingFactor")]
        public string ScalingFactor { get; set; }

        /// <summary>Gets or sets the scaling operation (Addition, Subtraction, Multiplication, Division).</summary>
        [ConfigXMLField("operation")]
        public string Operation { get; set; }

        /// <summary>Gets or sets whether read and written values are cached.</summary>
        [ConfigXMLField("isCacheable")]
        public bool IsCacheable { get; set; }

        /// <summary>Gets or sets where the value comes from (the device, or local).</summary>
        [ConfigXMLField("source")]
        public string Source { get; set; }

        /// <summary>Gets or sets the value a local variable starts with.</summary>
        [ConfigXMLField("defaultValue")]
        public string DefaultValue { get; set; }
    }
}
