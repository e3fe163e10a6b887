namespace uFdiUIP.Core.Configuration
{
    using System;
    using System.Xml;
    using uFdiUIP.Core.Log;

    /// <summary>
    /// A named section of a configuration. This plain section reads each child element of the section
    /// as a name mapped to a type (attributes name, type, value); sections that parse element trees derive from it.
    /// </summary>
    public class Section : ConfigurationElement, IDisposable
    {
        /// <summary>
        /// The configuration the section belongs to.
        /// </summary>
        protected IConfiguration _Configuration;

        /// <summary>
        /// Creates a section.
        /// </summary>
        /// <param name="name">section name</param>
        /// <param name="configuration">configuration the section belongs to</param>
        /// <param name="logger">logger</param>
        public Section(string name, IConfiguration configuration, ILogger logger)
        {
            Name = name;
            _Configuration = configuration;
        }

        /// <summary>
        /// Reads the section from the reader, which starts before the section's element. The entries
        /// go into the section of this name already in the configuration, else this section is added.
        /// </summary>
        /// <param name="configXmlReader">reader of the section</param>
        public virtual void Process(ConfigXmlReader configXmlReader)
        {
            Section section = _Configuration.GetSection(Name);

            if (section == null)
            {
                section = this;
                _Configuration.AddSection(this);
            }

            if (!configXmlReader.Read())
            {
                return;
            }

            int depth = configXmlReader.Depth;

            while (configXmlReader.Read())
            {
                if (configXmlReader.NodeType != XmlNodeType.Element || configXmlReader.Depth != depth + 1)
                {
                    continue;
                }

                string type = configXmlReader.GetAttribute("type");

                section.AddElement(new ElementTypeDefinition
                {
                    Name = configXmlReader.GetAttribute("name"),
                    Type = type,
                    Value = configXmlReader.GetAttribute("value"),
                    TargetType = _Configuration.TypeLoader?.LoadType(type),
                    Parent = section,
                    Depth = configXmlReader.Depth
                });
            }
        }

        /// <summary>
        /// Releases the section.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the section's elements.
        /// </summary>
        /// <param name="disposing">true when called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Children.Clear();
            }
        }
    }
}
