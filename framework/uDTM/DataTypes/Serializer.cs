using System;
using System.IO;
using System.Xml.Serialization;

namespace uDTM.DataTypes
{
    /// <summary>
    /// Reads an object of type T from its XML text, and writes it, with the XmlSerializer.
    /// </summary>
    public static class Serializer<T> where T : class
    {
        /// <summary>
        /// Returns the object the XML text holds, or null when the text is empty or is not XML of type T.
        /// </summary>
        public static T Deserialize(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(reader) as T;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the XML text of the object, without XML declaration, so that it can be stored in
        /// any encoding.
        /// </summary>
        public static string Serialize(T value)
        {
            return Extensions.XmlExtensions.ToXml(value);
        }
    }
}
