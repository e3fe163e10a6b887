namespace uFdiUIP.Core.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using uFdiUIP.Core.Common;
    using uFdiUIP.Core.Log;

    /// <summary>
    /// A configuration read from XML files. Each child element of the root is a section; its type
    /// attribute names the section class that reads it (a plain <see cref="Section"/> when absent).
    /// Loading a further file adds to the sections already read.
    /// </summary>
    public class Configuration : IConfiguration, IDisposable
    {
        /// <summary>
        /// Logger.
        /// </summary>
        protected ILogger _Log;

        /// <summary>
        /// Resolves the type names of the configuration.
        /// </summary>
        protected ITypeLoader _TypeLoader;

        /// <summary>
        /// The sections in the order they were read.
        /// </summary>
        private readonly List<Section> _Sections = new List<Section>();

        /// <summary>
        /// Creates an empty configuration.
        /// </summary>
        /// <param name="typeLoader">resolves the type names of the configuration</param>
        /// <param name="logger">logger</param>
        public Configuration(ITypeLoader typeLoader, ILogger logger)
        {
            _TypeLoader = typeLoader;
            _Log = logger;
        }

        /// <summary>Gets the loader that resolves the type names of the configuration.</summary>
        public ITypeLoader TypeLoader
        {
            get { return _TypeLoader; }
        }

        /// <summary>
        /// Reads the XML file and hands each section to its section class.
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>false when the file is missing or cannot be read</returns>
        public bool Load(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                _Log.Error($"Configuration::Load:Configuration file {path} not found", LogType.Application);
                return false;
            }

            try
            {
                var settings = new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true };

                using (XmlReader reader = XmlReader.Create(path, settings))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType != XmlNodeType.Element || reader.Depth != 1)
                        {
                            continue;
                        }

                        string sectionType = reader.GetAttribute("type");
                        Type type = string.IsNullOrEmpty(sectionType) ? typeof(Section) : _TypeLoader.LoadType(sectionType);

                        if (type == null)
                        {
                            _Log.Error($"Configuration::Load:Unknown section type {sectionType} of section {reader.Name} in {path}", LogType.Application);
                            return false;
                        }

                        var section = (Section)Activator.CreateInstance(type, reader.Name, this, _Log);

                        using (XmlReader sectionReader = reader.ReadSubtree())
                        {
                            section.Process(new ConfigXmlReader(sectionReader, path));
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _Log.Exception($"Configuration::Load:Failed to load the configuration file {path}", ex, LogType.Application);
                return false;
            }
        }

        /// <summary>
        /// Prepares the configuration once it is loaded.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>Gets the section of the given name, or null.</summary>
        public Section GetSection(string name)
        {
            return _Sections.FirstOrDefault(S => S.Name == name);
        }

        /// <summary>Gets whether a section of the given name exists.</summary>
        public bool HasSection(string name)
        {
            return GetSection(name) != null;
        }

        /// <summary>Adds a section; false when it is null or its name is taken.</summary>
        public bool AddSection(Section section)
        {
            if (section == null || HasSection(section.Name))
            {
                return false;
            }

            _Sections.Add(section);
            return true;
        }

        /// <summary>Gets the section of the given name as an element, or null.</summary>
        public IConfigurationElement GetElement(string name)
        {
            return GetSection(name);
        }

        /// <summary>
        /// Releases the configuration.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the sections.
        /// </summary>
        /// <param name="disposing">true when called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Sections.ForEach(S => S.Dispose());
                _Sections.Clear();
            }
        }
    }
}
