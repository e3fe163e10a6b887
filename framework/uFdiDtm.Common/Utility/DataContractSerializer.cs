using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace uFdiDtm.Common.Utility
{
    /// <summary>
    /// Writes an object as data contract XML text and reads it back.
    /// </summary>
    public static class DataContractSerializer<T>
    {
        /// <summary>Writes <paramref name="value"/> as XML text.</summary>
        public static string Serialize(T value)
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(writer))
                {
                    serializer.WriteObject(xmlWriter, value);
                }
                return writer.ToString();
            }
        }

        /// <summary>Reads an object from XML text; default when the text is empty.</summary>
        public static T Deserialize(string xml)
        {
            return Deserialize(xml, null);
        }

        /// <summary>Reads an object from XML text, knowing the extra <paramref name="knownTypes"/>.</summary>
        public static T Deserialize(string xml, IEnumerable<Type> knownTypes)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T), knownTypes ?? new Type[0]);
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }
    }
}
