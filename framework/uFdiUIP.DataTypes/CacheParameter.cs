namespace uFdiUIP.DataTypes
{
    using System.Runtime.Serialization;
    using uFdiUIP.DataTypes.DataValues;

    /// <summary>
    /// A cached value of a variable.
    /// </summary>
    [DataContract]
    public class CacheParameter
    {
        /// <summary>
        /// Creates a cached value.
        /// </summary>
        /// <param name="name">variable name</param>
        /// <param name="value">value</param>
        public CacheParameter(string name, DataValue value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the cached value.
        /// </summary>
        [DataMember]
        public DataValue Value { get; set; }

        /// <summary>
        /// Gets whether the entry no longer holds a value to serve.
        /// </summary>
        public bool IsExpired
        {
            get { return Value == null; }
        }

        /// <summary>
        /// Replaces the cached value.
        /// </summary>
        /// <param name="value">new value</param>
        public void SetValue(DataValue value)
        {
            Value = value;
        }
    }
}
