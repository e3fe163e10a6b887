using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace uDTM.DataTypes.Extensions
{
    /// <summary>
    /// Writes objects as XML text with the XmlSerializer.
    /// </summary>
    public static class XmlExtensions
    {
        /// <summary>
        /// Returns the XML text of the object, without XML declaration and namespace declarations.
        /// </summary>
        public static string ToXml<T>(this T value)
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            StringBuilder builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings() { OmitXmlDeclaration = true, Indent = true }))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value, namespaces);
            }
            return builder.ToString();
        }
    }
}
