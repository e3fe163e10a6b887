namespace uFdiUIP.Core.Util
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Deep copies of serializable objects.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Makes a deep copy of the object through binary serialization.
        /// </summary>
        /// <typeparam name="T">object type, marked serializable</typeparam>
        /// <param name="source">object to copy</param>
        /// <returns>the copy, or default when source is null</returns>
        public static T Clone<T>(T source)
        {
            if (source == null)
            {
                return default(T);
            }

            var formatter = new BinaryFormatter();

            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
