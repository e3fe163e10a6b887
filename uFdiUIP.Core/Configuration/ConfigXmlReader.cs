namespace uFdiUIP.Core.Configuration
{
    using System.Xml;

    /// <summary>
    /// Reads the XML of one configuration section and tells which file and line it is at.
    /// </summary>
    public class ConfigXmlReader
    {
        /// <summary>
        /// The underlying reader.
        /// </summary>
        private readonly XmlReader _Reader;

        /// <summary>
        /// Creates a reader over the given XML reader.
        /// </summary>
        /// <param name="reader">XML reader of the section</param>
        /// <param name="filename">file the XML comes from</param>
        public ConfigXmlReader(XmlReader reader, string filename)
        {
            _Reader = reader;
            Filename = filename;
        }

        /// <summary>Gets the file the XML comes from.</summary>
        public string Filename { get; }

        /// <summary>Gets the line of the current node.</summary>
        public int LineNumber
        {
            get { return (_Reader as IXmlLineInfo)?.LineNumber ?? 0; }
        }

        /// <summary>Gets the name of the current node.</summary>
        public string Name
        {
            get { return _Reader.Name; }
        }

        /// <summary>Gets the value of the current node.</summary>
        public string Value
        {
            get { return _Reader.Value; }
        }

        /// <summary>Gets the depth of the current node.</summary>
        public int Depth
        {
            get { return _Reader.Depth; }
        }

        /// <summary>Gets the type of the current node.</summary>
        public XmlNodeType NodeType
        {
            get { return _Reader.NodeType; }
        }

        /// <summary>Reads the next node.</summary>
        public bool Read()
        {
            return _Reader.Read();
        }

        /// <summary>Gets whether the current content node is a start tag.</summary>
        public bool IsStartElement()
        {
            return _Reader.IsStartElement();
        }

        /// <summary>Gets the value of the named attribute, or null.</summary>
        public string GetAttribute(string name)
        {
            return _Reader.GetAttribute(name);
        }

        /// <summary>Moves to the first attribute.</summary>
        public bool MoveToFirstAttribute()
        {
            return _Reader.MoveToFirstAttribute();
        }

        /// <summary>Moves to the next attribute.</summary>
        public bool MoveToNextAttribute()
        {
            return _Reader.MoveToNextAttribute();
        }

        /// <summary>Moves back from an attribute to its element.</summary>
        public bool MoveToElement()
        {
            return _Reader.MoveToElement();
        }
    }
}
